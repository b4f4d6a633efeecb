/*
 * Reads property values from attributes of the current XML element and converts each attribute
 * string into the CLR type of a target property, so objects can be rebuilt by reflection.
 * ReadAndSetProperty and SetPropertyByName find a PropertyInfo and pass the attribute name and
 * property type to ReadTypedValue. ReadTypedValue branches on the type and uses the private
 * parsers for colors, thicknesses, number lists and comparables. A missing attribute yields null
 * or a type-specific default, and any Freezable result is frozen before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;
using SciChart.Charting.Common.Helpers;
using SciChart.Data.Model;
using Color = System.Windows.Media.Color;

internal static class XmlPropertyExtensions
{
    /// <summary>
    /// Font family of a freshly built TextBlock, used when the attribute is empty or names a family
    /// that cannot be constructed.
    /// </summary>
    private static readonly FontFamily DEFAULT_FONT_FAMILY = new TextBlock().FontFamily;

    /// <summary>
    /// Keys are the ToString() text of each predefined value, so lookup succeeds only for text
    /// written in that same form; the default comparer is case-sensitive.
    /// </summary>
    private static readonly IDictionary<string, FontStretch> StringToFontStretch =
        new Dictionary<string, FontStretch>
        {
            {FontStretches.Condensed.ToString(), FontStretches.Condensed},
            {FontStretches.Expanded.ToString(), FontStretches.Expanded},
            {FontStretches.ExtraCondensed.ToString(), FontStretches.ExtraCondensed},
            {FontStretches.ExtraExpanded.ToString(), FontStretches.ExtraExpanded},
            {FontStretches.Normal.ToString(), FontStretches.Normal},
            {FontStretches.SemiCondensed.ToString(), FontStretches.SemiCondensed},
            {FontStretches.SemiExpanded.ToString(), FontStretches.SemiExpanded},
            {FontStretches.UltraCondensed.ToString(), FontStretches.UltraCondensed},
            {FontStretches.UltraExpanded.ToString(), FontStretches.UltraExpanded}
        };

    private static readonly IDictionary<string, FontWeight> StringToFontWeight = new Dictionary<string, FontWeight>
    {
        {FontWeights.Bold.ToString(), FontWeights.Bold},
        {FontWeights.Black.ToString(), FontWeights.Black},
        {FontWeights.ExtraBlack.ToString(), FontWeights.ExtraBlack},
        {FontWeights.ExtraBold.ToString(), FontWeights.ExtraBold},
        {FontWeights.ExtraLight.ToString(), FontWeights.ExtraLight},
        {FontWeights.Light.ToString(), FontWeights.Light},
        {FontWeights.Medium.ToString(), FontWeights.Medium},
        {FontWeights.Normal.ToString(), FontWeights.Normal},
        {FontWeights.SemiBold.ToString(), FontWeights.SemiBold},
        {FontWeights.Thin.ToString(), FontWeights.Thin}
    };

    private static readonly IDictionary<string, FontStyle> StringToFontStyle =
        new Dictionary<string, FontStyle>
        {
            {FontStyles.Italic.ToString(), FontStyles.Italic},
            {FontStyles.Normal.ToString(), FontStyles.Normal}
        };

    /// <summary>
    /// Any failure while parsing or assigning is rethrown as an ExportException carrying the
    /// owner's type name and the property, with the original exception as inner exception.
    /// </summary>
    public static void ReadAndSetProperty(this XmlReader reader, object source, PropertyInfo prop)
    {
        try
        {
            var value = reader.ReadTypedValue(prop.Name, prop.PropertyType);
            // A null result leaves the property at its current value instead of overwriting it.
            if (value != null)
                prop.SetValue(source, value, null);
        }
        catch (Exception e)
        {
            throw new ExportException(source.GetType().Name, prop, StringResources.GetString(232631), e);
        }
    }

    /// <summary>
    /// Properties the object's type does not expose are skipped without error.
    /// </summary>
    public static void SetPropertyByName(this XmlReader reader, object source, string name)
    {
        var prop = source.GetType().GetProperty(name);
        if (prop == null)
            return;

        var value = reader.ReadTypedValue(name, prop.PropertyType);
        // Unlike ReadAndSetProperty, a null result is also passed to SetValue, and exceptions are
        // not wrapped.
        prop.SetValue(source, value, null);
    }

    public static object ReadTypedValue(this XmlReader reader, string name, Type type)
    {
        // The indexer returns null when the element has no attribute with this name, which is the
        // "missing" case tested in each branch below.
        var value = reader[name];

        // An attribute whose name matches this resource string is loaded as XAML whatever the
        // declared property type is.
        if (name.Equals(StringResources.GetString(232647)))
            return ParseXaml(value);

        object result;
        // Enum.Parse throws on text that names no member, so unknown values fail rather than
        // falling back.
        if (type.IsEnum)
            result = value == null ? null : Enum.Parse(type, value);
        else if (type.IsSubclassOf(typeof(Brush)) || type == typeof(Brush))
        {
            if (value == null)
                return null;
            // Values starting with the resource-defined prefix are treated as serialized XAML
            // brushes; anything else must be the comma-separated hex ARGB form read by ParseColor.
            if (value.StartsWith(StringResources.GetString(232655)))
                result = (Brush) XamlReader.Load(XmlReader.Create(new StringReader(value)));
            else
                result = new SolidColorBrush(ParseColor(value));
        }
        else if (type == typeof(Color))
        {
            // A missing color becomes Transparent rather than null, because Color is a value type.
            if (value == null)
                return Colors.Transparent;
            if (value.StartsWith(StringResources.GetString(232655)))
                result = (Color) XamlReader.Load(XmlReader.Create(new StringReader(value)));
            else
                result = ParseColor(value);
        }
        else if (type == typeof(Shape))
        {
            if (value == null)
                return null;
            result = XamlReader.Load(XmlReader.Create(new StringReader(value)));
        }
        else if (type == typeof(double[]))
            result = value == null ? null : ParseDoubleArray(value);
        else if (type == typeof(DoubleCollection))
        {
            if (value == null)
                return null;
            var converter = new DoubleCollectionConverter();
            result = converter.ConvertFrom(value);
        }
        else if (type == typeof(Thickness))
        {
            // A missing thickness becomes zero on all four sides.
            if (value == null)
                return new Thickness(0, 0, 0, 0);
            result = ParseThickness(value);
        }
        else if (type == typeof(FontFamily))
        {
            // Both an empty value and a family name whose constructor throws fall back to the
            // default family.
            try
            {
                result = string.IsNullOrEmpty(value) ? DEFAULT_FONT_FAMILY : new FontFamily(value);
            }
            catch
            {
                result = DEFAULT_FONT_FAMILY;
            }
        }
        else if (type == typeof(FontWeight))
            result = value != null && StringToFontWeight.ContainsKey(value)
                ? StringToFontWeight[value]
                : FontWeights.Normal;
        else if (type == typeof(FontStyle))
            result = value != null && StringToFontStyle.ContainsKey(value)
                ? StringToFontStyle[value]
                : FontStyles.Normal;
        else if (type == typeof(FontStretch))
            result = value != null && StringToFontStretch.ContainsKey(value)
                ? StringToFontStretch[value]
                : FontStretches.Normal;
        else if (typeof(IRange).IsAssignableFrom(type))
        {
            // The value is "type,min,max": for "T,0.5,10" the first part is resolved by
            // TypeResolver and min 0.5 and max 10 are read with invariant culture.
            if (value == null)
                return null;
            var parts = value.Split(',');
            var rangeType = TypeResolver.GetSciChartType(parts[0]);
            var min = Convert.ToDouble(parts[1], CultureInfo.InvariantCulture);
            var max = Convert.ToDouble(parts[2], CultureInfo.InvariantCulture);
            result = RangeFactory.NewRange(rangeType, min, max);
        }
        else if (type == typeof(TimeSpan))
        {
            // A missing TimeSpan becomes zero ticks; a present value that TimeSpan.Parse rejects
            // throws.
            if (value == null)
                return new TimeSpan(0);
            result = TimeSpan.Parse(value);
        }
        else if (type == typeof(XmlLanguage))
        {
            if (value == null)
                return null;
            var conv = new XmlLanguageConverter();
            result = conv.ConvertFromInvariantString(value);
        }
        else if (type == typeof(Transform))
        {
            if (value == null)
                return null;
            var conv = new TransformConverter();
            // When the converter cannot read strings, the result is null.
            result = conv.CanConvertFrom(typeof(string)) ? conv.ConvertFromInvariantString(value) : null;
        }
        else if (type == typeof(Size))
        {
            // Size and Point are value types, so the null here reaches the caller boxed as null
            // rather than as a default Size or Point.
            if (value == null)
                return null;
            result = Size.Parse(value);
        }
        else if (type == typeof(Point))
        {
            if (value == null)
                return null;
            result = Point.Parse(value);
        }
        else if (type == typeof(CornerRadius))
        {
            if (value == null)
                return null;
            var conv = new CornerRadiusConverter();
            result = conv.ConvertFromInvariantString(value);
        }
        else if (type == typeof(DataTemplate))
            return null;
        else if (type == typeof(ResourceDictionary))
            return null;
        else if (type == typeof(ContextMenu))
            return null;
        else if (type == typeof(Cursor))
            return null;
        else if (type == typeof(ItemsPanelTemplate))
        {
            if (value == null)
                return null;
            result = (ItemsPanelTemplate) XamlReader.Load(XmlReader.Create(new StringReader(value)));
        }
        else if (type == typeof(ControlTemplate))
        {
            if (value == null)
                return null;
            result = (ControlTemplate) XamlReader.Load(XmlReader.Create(new StringReader(value)));
        }
        else if (type == typeof(Style))
            result = string.IsNullOrEmpty(value) ? null : (Style) XamlReader.Load(XmlReader.Create(new StringReader(value)));
        else if (type == typeof(Type))
        {
            // Type.GetType returns null for a name it cannot resolve, so an unknown type name
            // yields null without throwing.
            if (string.IsNullOrEmpty(value))
                return null;
            result = Type.GetType(value);
        }
        else
        {
            if (value == null)
                return null;
            // Nullable property types are converted to their underlying type, so "3" for an int?
            // property becomes a boxed int 3.
            var iType = Nullable.GetUnderlyingType(type);
            if (iType == null)
                iType = type;
            var attemptConvertType = iType;
            // IComparable properties have no single target type, so ParseComparable guesses one
            // from the text.
            if (attemptConvertType == typeof(IComparable))
                result = ParseComparable(value);
            else if (attemptConvertType == typeof(TimeSpan))
                result = TimeSpan.Parse(value);
            else
                result = Convert.ChangeType(value, attemptConvertType, CultureInfo.InvariantCulture);
        }

        // Freezing makes brushes, transforms and other Freezables unmodifiable, which also lets
        // WPF share them across threads.
        if (result is Freezable freezable)
            freezable.Freeze();
        return result;
    }

    private static object ParseXaml(string str)
    {
        return XamlReader.Load(XmlReader.Create(new StringReader(str)));
    }

    private static object ParseComparable(string str)
    {
        // Tried in order double, TimeSpan, DateTime, then raw string: "12.5" becomes a double and
        // "01:30:00" fails the double parse and becomes a 1 h 30 min TimeSpan.
        if (double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out var d))
            return d;
        // TimeSpan parsing uses the installed UI culture, whereas the number and date attempts use
        // the invariant culture.
        if (TimeSpan.TryParse(str, CultureInfo.InstalledUICulture, out var ts))
            return ts;
        if (DateTime.TryParse(str, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dt))
            return dt;
        return str;
    }

    private static Color ParseColor(string str)
    {
        // Expects four comma-separated hex bytes in A, R, G, B order: "FF,00,80,C0" gives A 255, R
        // 0, G 128, B 192. Fewer parts throw IndexOutOfRangeException.
        var tuple = str.Split(',');
        var a = Convert.ToByte(tuple[0], 16);
        var r = Convert.ToByte(tuple[1], 16);
        var g = Convert.ToByte(tuple[2], 16);
        var b = Convert.ToByte(tuple[3], 16);
        return Color.FromArgb(a, r, g, b);
    }

    private static double[] ParseDoubleArray(string str)
    {
        // Each comma-separated entry must be an invariant-culture number: "1,2.5" gives {1.0,
        // 2.5}, and an empty entry makes double.Parse throw.
        var args = str.Split(',');
        return args.Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
    }

    private static Thickness ParseThickness(string str)
    {
        // Order is left, top, right, bottom: "1,2,3,4" gives Left 1, Top 2, Right 3, Bottom 4. Any
        // parts beyond the fourth are ignored.
        var components = str.Split(',');
        var left = Convert.ToDouble(components[0], CultureInfo.InvariantCulture);
        var top = Convert.ToDouble(components[1], CultureInfo.InvariantCulture);
        var right = Convert.ToDouble(components[2], CultureInfo.InvariantCulture);
        var bottom = Convert.ToDouble(components[3], CultureInfo.InvariantCulture);

        return new Thickness(left, top, right, bottom);
    }
}
