/*
 * Converts XAML text such as "4, 2" into a double array. Strings are split and parsed; any other
 * source value is passed to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace SciChart.Charting.Common.Databinding
{
    /// <summary>
    /// Lets XAML write an array of numbers as "4, 2", for example StrokeDashArray="4, 2".
    /// </summary>
    public class StringToDoubleArrayTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            // Commas and spaces both separate and empty pieces are dropped, so "4, 2", "4,2" and
            // "4 2" all give {4, 2}. An empty string gives an empty array, and a non-numeric piece
            // throws.
            return text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(part => double.Parse(part, CultureInfo.InvariantCulture))
                .ToArray();
        }
    }
}
