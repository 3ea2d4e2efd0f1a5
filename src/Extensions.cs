/*
 * Static helpers that format quantities and money amounts, and map a manufacturer lifecycle status
 * to an AttentionLevel. All number formatting uses the invariant culture, so output is the same
 * whatever the machine's locale.
 */
using System.Globalization;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.SupplyChain.Views
{
    public static class Extensions
    {
        public static string FormatQuantity(int quantity)
        {
            // This adds comma grouping with no decimals, so 1234567 becomes "1,234,567".
            return quantity.ToString("N0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Below 1,000 as it is, else thousands with at most one decimal: 12500 is 12.5K.
        /// </summary>
        public static string FormatQuantityK(int quantity)
        {
            if (quantity < 1000)
            {
                return quantity.ToString(CultureInfo.InvariantCulture);
            }

            // With "0.#", 1000 becomes "1K" and 12345 becomes "12.3K", while 999999 rounds up to
            // "1000K".
            return (quantity / 1000.0).ToString("0.#", CultureInfo.InvariantCulture) + "K";
        }

        public static string FormatWithCurrencySign(double amount, string currency)
        {
            // This keeps between two and four decimals, so 1.5 becomes "1.50" and 0.123456 becomes
            // "0.1235".
            var formattedAmount = amount.ToString("0.00##", CultureInfo.InvariantCulture);
            switch (currency)
            {
                case "USD":
                    return "$" + formattedAmount;
                case "EUR":
                    return "€" + formattedAmount;
                case "GBP":
                    return "£" + formattedAmount;
                case "JPY":
                    return "¥" + formattedAmount;
                default:
                    // Any other code follows the amount, so 3 with "CHF" gives "3.00 CHF"; a null
                    // currency leaves only a trailing space.
                    return formattedAmount + " " + currency;
            }
        }

        public static AttentionLevel GetLifecycleAttentionLevel(ManufacturerLifecycleStatusId id)
        {
            switch (id)
            {
                case ManufacturerLifecycleStatusId.Production:
                    return AttentionLevel.Good;
                case ManufacturerLifecycleStatusId.New:
                    return AttentionLevel.Neutral;
                case ManufacturerLifecycleStatusId.NotRecommended:
                case ManufacturerLifecycleStatusId.EndOfLife:
                    return AttentionLevel.Attention;
                case ManufacturerLifecycleStatusId.Obsolete:
                    return AttentionLevel.Critical;
                default:
                    // Any status not listed above, including an undefined enum value, maps to
                    // Unknown.
                    return AttentionLevel.Unknown;
            }
        }
    }
}
