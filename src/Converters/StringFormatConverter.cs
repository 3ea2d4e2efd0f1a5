/*
 * One-way converter that inserts the bound value into the composite format string given as the
 * converter parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.SupplyChain.Views.Converters
{
    [ValueConversion(typeof(string), typeof(string))]
    public sealed class StringFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null if the format or the value is missing.
            if (parameter == null || value == null)
            {
                return null;
            }

            // The value fills {0}, so parameter "{0} pcs" and value 5 give "5 pcs". The current
            // culture is used.
            return string.Format(parameter.ToString(), value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
