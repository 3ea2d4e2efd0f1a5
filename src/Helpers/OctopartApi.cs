/*
 * Builds a search URL from the manufacturer and part number joined by a space, trimmed and escaped
 * as one query value.
 */
using System;

namespace Melnotro.SupplyChain.Views.Helpers
{
    public static class OctopartApi
    {
        public static string GetOctopartUrl(string manufacturerName, string mpn)
        {
            return "https://octopart.com/search?q=" + Uri.EscapeDataString($"{manufacturerName} {mpn}".Trim());
        }
    }
}
