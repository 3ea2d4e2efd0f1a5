/*
 * One-way converter that shortens packaging names such as "Tape & Reel" to "TR" through a fixed
 * table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.SupplyChain.Views.Converters
{
    public class PackagingToShortNameConverter : IValueConverter
    {
        /// <summary>
        /// The lookup uses the default comparer, so keys must match exactly and with the same case:
        /// "Cut Tape" gives "CT", while "cut tape" passes through unchanged.
        /// </summary>
        private static readonly IDictionary<string, string> ShortNameByName = new Dictionary<string, string>
        {
            ["Bulk"] = "B",
            ["Tape & Reel"] = "TR",
            ["Tube"] = "T",
            ["Cut Tape"] = "CT",
            ["Tray"] = "Tr",
            ["Rail / Tube"] = "RT",
            ["Each"] = "E",
            ["Digi-Reel"] = "DR",
            ["Bag"] = "Bag",
            ["Ammo Pack"] = "AP",
            ["Waffle Pack"] = "WP",
            ["Box"] = "Box",
            ["Tape & Box"] = "TB",
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is returned as null rather than looked up, since a dictionary key cannot be
            // null.
            if (value == null)
            {
                return null;
            }

            // The value must be a string; the cast throws for any other type.
            if (ShortNameByName.TryGetValue((string)value, out string shortName))
            {
                return shortName;
            }

            // Names missing from the table are shown in full.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
