/*
 * Converts a bound value to a WPF Duration by parsing its string form as a TimeSpan, so text such
 * as 00:00:02 gives a two-second duration; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations.AnimationConverters
{
    public class AnimationDurationConverter : IValueConverter
    {
        public object Convert(
            object value, Type targetType, object parameter, CultureInfo culture)
        {
            TimeSpan ts = TimeSpan.Parse(value.ToString());
            return new Duration(ts);
        }

        public object ConvertBack(
            object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
