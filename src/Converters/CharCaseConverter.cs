/*
 * One-way WPF converter that returns a string bound value in the casing chosen by Case, which
 * defaults to upper case.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace Melnotro.SupplyChain.Views.Converters
{
    public class CharCaseConverter : IValueConverter
    {
        public CharCaseConverter()
        {
            Case = CharacterCasing.Upper;
        }

        public CharacterCasing Case { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a string, including null, falls through to an empty string, so
            // the target never receives null.
            var stringValue = value as string;

            if (stringValue != null)
            {
                switch (Case)
                {
                    case CharacterCasing.Lower:
                        // ToLower and ToUpper use the current thread culture, not the culture
                        // argument passed to Convert.
                        return stringValue.ToLower();
                    case CharacterCasing.Normal:
                        return stringValue;
                    case CharacterCasing.Upper:
                        return stringValue.ToUpper();

                    // Unreachable with the three defined casings; any other value leaves the text
                    // unchanged.
                    default:
                        return stringValue;
                }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
