/*
 * Converts XAML text written as "min, max" into a DoubleRange. A string is split on its comma and
 * each half is parsed, while any other source value is passed to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using SciChart.Data.Model;

namespace SciChart.Charting.Common.Databinding
{
    /// <summary>
    /// Lets XAML write a range as "min, max", for example GrowBy="0.1, 0.1" or
    /// VisibleRange="0, 100".
    /// </summary>
    public class StringToDoubleRangeTypeConverter : TypeConverter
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

            var parts = text.Split(',');
            // Exactly one comma is required. "0, 100" splits into two parts, while "0" or "0, 1,
            // 2" throw a FormatException that quotes the text.
            if (parts.Length != 2)
            {
                throw new FormatException(string.Format("'{0}' is not a range: write it as \"min, max\"", text));
            }
            // Each half is trimmed and parsed with the invariant culture, so decimals take a dot:
            // "0.1, 0.25" gives min 0.1 and max 0.25.
            return new DoubleRange(double.Parse(parts[0].Trim(), CultureInfo.InvariantCulture), double.Parse(parts[1].Trim(), CultureInfo.InvariantCulture));
        }
    }
}
