/*
 * Swaps an Orientation for its opposite: Horizontal becomes Vertical, and any value other than
 * Horizontal becomes Horizontal. The value must be an Orientation, and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace SciChart.Charting.Common.Databinding
{
    public class InverseOrientationConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var orientation = (Orientation)value;

            return orientation == Orientation.Horizontal ? Orientation.Vertical : Orientation.Horizontal;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
