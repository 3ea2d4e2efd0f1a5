/*
 * One-way converter that passes a bound value through unchanged and shows NullReplacementValue
 * only when the value is null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.SupplyChain.Views.Converters
{
    public class IfNullConverter : IValueConverter
    {
        /// <summary>
        /// If this is left unset, null stays null.
        /// </summary>
        public object NullReplacementValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ?? NullReplacementValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
