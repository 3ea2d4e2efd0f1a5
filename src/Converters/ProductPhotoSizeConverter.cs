/*
 * One-way converter that gives a pixel width or height for each ProductPhotoSize, so one binding
 * can size both dimensions of a photo.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.SupplyChain.Views.Converters
{
    public class ProductPhotoSizeConverter : IValueConverter
    {
        private const string WidthParameterName = "Width";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var size = (ProductPhotoSize)value;
            // The comparison is exact and case-sensitive: "Width" selects the width, and any other
            // parameter, including null, selects the height.
            var isWidth = (string)parameter == WidthParameterName;

            switch (size)
            {
                case ProductPhotoSize.L:
                    // For example, L is 92 wide and 62 high. Doubles are returned because WPF
                    // Width and Height are double.
                    return isWidth ? 92d : 62d;

                case ProductPhotoSize.M:
                    return isWidth ? 64d : 48d;

                case ProductPhotoSize.S:
                    return isWidth ? 44d : 28d;

                default:
                    // Any value outside L, M and S throws rather than producing a size.
                    throw new ArgumentOutOfRangeException(nameof(size));
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
