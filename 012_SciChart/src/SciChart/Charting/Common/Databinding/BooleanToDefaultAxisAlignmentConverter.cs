/*
 * Maps a boolean to an axis alignment: true gives Bottom and false gives Right. ConvertBack
 * throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Common.Databinding
{
    public class BooleanToDefaultAxisAlignmentConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed bool, because a null value fails the unboxing cast.
            return ((bool) value) ? AxisAlignment.Bottom : AxisAlignment.Right;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
