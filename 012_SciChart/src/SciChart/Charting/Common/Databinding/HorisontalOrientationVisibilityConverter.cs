/*
 * Shows an element only for horizontal orientation: Horizontal maps to Visible and anything else
 * to Collapsed, so the element then takes no layout space. The value must be an Orientation, and
 * converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SciChart.Charting.Common.Databinding
{
    public class HorisontalOrientationVisibilityConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var orientation = (Orientation)value;

            return orientation == Orientation.Horizontal ? Visibility.Visible : Visibility.Collapsed;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
