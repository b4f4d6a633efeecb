/*
 * Maps a boolean to a panel orientation: true gives Horizontal and false gives Vertical.
 * ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace SciChart.Charting.Common.Databinding
{
    public class BooleanToOrientationConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed bool, because a null value fails the cast.
            return ((bool) value) ? Orientation.Horizontal : Orientation.Vertical;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
