/*
 * Keeps only the top and bottom widths of a Thickness and zeroes the left and right. ConvertBack
 * throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SciChart.Charting.Common.Databinding
{
    public class AxisMarkerBorderThicknessConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var thickness = (Thickness) value;

            // Example: a thickness of 1,2,3,4 (left, top, right, bottom) becomes 0,2,0,4. The
            // value must be a boxed Thickness, because a null value fails the unboxing cast.
            return new Thickness(0.0, thickness.Top, 0.0, thickness.Bottom);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
