/*
 * Turns a XAML string such as "1.5, 2, 3" into a Vector3 of 1.5, 2 and 3, and leaves any other
 * source type to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Reads a <see cref="Vector3"/> written in XAML as three numbers, "X,Y,Z", in the invariant
    /// culture.
    /// </summary>
    public class StringToVector3TypeConverter : TypeConverter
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

            // Splitting on commas means each number must use '.' as its decimal point, as the
            // invariant culture does, so "1,2" or "1,2,3,4" gives the wrong count of parts and
            // throws.
            var parts = text.Split(',');
            if (parts.Length != 3)
            {
                throw new FormatException(string.Format("'{0}' is not a Vector3: three numbers X,Y,Z are expected", text));
            }

            return new Vector3(
                float.Parse(parts[0], CultureInfo.InvariantCulture),
                float.Parse(parts[1], CultureInfo.InvariantCulture),
                float.Parse(parts[2], CultureInfo.InvariantCulture));
        }
    }
}
