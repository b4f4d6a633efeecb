/*
 * Converts numbers or text into the double used as a 3D zero line's Y value, where NaN means
 * "Default". Strings are trimmed and parsed with the given culture. The word "default", in any
 * letter case, maps to NaN, and NaN converts back to the text "Default", so the two round-trip.
 * Other doubles print with the culture. Conversion only goes to string; any other target type
 * throws.
 */
namespace SciChart.Charting3D.Common.DataBinding
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    using SciChart.Core.Extensions;

    public class ZeroLineY3DTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // The allowed sources are the 16-, 32- and 64-bit signed and unsigned integers, float,
            // double, decimal and string; byte and sbyte are not among them.
            var typeCode = Type.GetTypeCode(sourceType);

            return typeCode == TypeCode.Double
                   || typeCode == TypeCode.Single
                   || typeCode == TypeCode.Int16
                   || typeCode == TypeCode.Int32
                   || typeCode == TypeCode.Int64
                   || typeCode == TypeCode.UInt16
                   || typeCode == TypeCode.UInt32
                   || typeCode == TypeCode.UInt64
                   || typeCode == TypeCode.Decimal
                   || typeCode == TypeCode.String;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo cultureInfo, object value)
        {
            if (value == null)
            {
                // A null value has no type to convert from, so it is refused before any parsing.
                throw GetConvertFromException(value);
            }

            if (value is string stringValue)
            {
                return FromString(stringValue, cultureInfo);
            }

            return Convert.ToDouble(value, cultureInfo);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo cultureInfo, object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException(nameof(destinationType));
            }

            // Only a boxed double is printed; a float or int value reaches the exception below
            // even though the target is string.
            if (destinationType == typeof(string) && value is double doubleValue)
            {
                if (doubleValue.IsNaN())
                {
                    return "Default";
                }

                return Convert.ToString(doubleValue, cultureInfo);
            }

            throw GetConvertToException(value, destinationType);
        }

        private static double FromString(string value, CultureInfo cultureInfo)
        {
            string text = value.Trim();
            // Trimming comes first, so " DEFAULT " also yields NaN.
            if (text.ToLowerInvariant() == @"default")
            {
                return double.NaN;
            }

            try
            {
                return Convert.ToDouble(text, cultureInfo);
            }
            catch (FormatException)
            {
                // The new message quotes the trimmed text rather than the raw input.
                throw new FormatException("Unable to convert the string '" + text + "' into a Double");
            }
        }
    }
}
