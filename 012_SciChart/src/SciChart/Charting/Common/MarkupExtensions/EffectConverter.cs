/*
 * Turns a boolean into the Effect passed as converter parameter when true, or into no effect when
 * false.
 */
namespace SciChart.Charting.Common.MarkupExtensions
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media.Effects;

    public class EffectConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-boolean value throws on the cast, and a parameter that is not an
            // Effect yields null.
            return (bool)value ? parameter as Effect : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
