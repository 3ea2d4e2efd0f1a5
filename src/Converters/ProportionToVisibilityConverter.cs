/*
 * Shows an element only when the ratio of the converter parameter to the bound maximum is below
 * 0.3, unless AlwaysVisible forces it visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.SupplyChain.Views.Converters
{

    [ValueConversion(typeof(double), typeof(Visibility))]
    public class ProportionToVisibilityConverter : DependencyObject, IValueConverter
    {
        /// <summary>
        /// This is a dependency property so that it can be bound; the converter derives from
        /// DependencyObject for this reason.
        /// </summary>
        public static readonly DependencyProperty AlwaysVisibleProperty =
            DependencyProperty.Register("AlwaysVisible", typeof(bool), typeof(ProportionToVisibilityConverter),
                new PropertyMetadata(false));

        public bool AlwaysVisible
        {
            get => (bool)GetValue(AlwaysVisibleProperty);
            set => SetValue(AlwaysVisibleProperty, value);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (AlwaysVisible)
            {
                return Visibility.Visible;
            }

            var max = (double)value;
            // The parameter is parsed with the current culture. With "20" and a maximum of 100,
            // the ratio 0.2 gives Visible; "50" gives 0.5 and Collapsed. A maximum of 0 gives
            // Infinity or NaN, and both collapse.
            return double.Parse((string)parameter) / max < 0.3 ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
