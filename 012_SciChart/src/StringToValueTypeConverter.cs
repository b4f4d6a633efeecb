/*
 * Turns a string into a double if it parses as one, else into a DateTime, else returns the string
 * unchanged; both parses use the current culture, not the culture argument.
 */
using System;
using System.ComponentModel;
using System.Globalization;

internal class StringToValueTypeConverter : System.ComponentModel.TypeConverter
{
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        if (sourceType == typeof(string))
            return true;

        return base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        var s = (string)value;

        double result;
        if (double.TryParse(s, out result))
            return result;

        DateTime time;
        if (DateTime.TryParse(s, out time))
            return time;

        return s;
    }
}
