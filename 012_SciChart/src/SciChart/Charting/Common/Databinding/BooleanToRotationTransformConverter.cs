using System;
using System.Globalization;
using System.Windows.Data;

using SciChart.Charting.Visuals.Axes;

using System.Windows.Media;

namespace SciChart.Charting.Common.Databinding
{
    /// <summary>
    /// Converts a boolean to a <see cref="RotateTransform"/>
    /// </summary>
    public class BooleanToRotationTransformConverter : ValueConverterBase, IValueConverter
    {
        /// <summary>
        /// Converts a boolean to a <see cref="RotateTransform"/>. True = 90 degrees, False = 0 degrees
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws on null, so the binding source must always supply a
            // boolean.
            var inputBoolean = (bool) value;
            // A new transform is built on every call, so bound elements never share one instance.
            return new RotateTransform()
            {
                Angle = (inputBoolean) ? 90 : 0
            };
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
