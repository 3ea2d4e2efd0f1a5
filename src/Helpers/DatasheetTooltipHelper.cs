/*
 * Uses only the URI's host as the tooltip, and returns null for a null URI.
 */
using System;

namespace Melnotro.SupplyChain.Views.Helpers
{
    public static class DatasheetTooltipHelper
    {
        public static string GetTooltip(Uri uri)
        {
            return uri?.Host;
        }
    }
}
