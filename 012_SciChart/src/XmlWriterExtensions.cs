/*
 * Writes properties of chart objects as XML attributes, turning each value into a string.
 * WritePropertyAttribute and WriteAttributeByName read the value by reflection, skip nulls, and
 * pass it to SerializePropertyValueToString. That method picks a format by the value's runtime
 * type: XAML markup for brushes, colours, shapes, templates and styles, invariant-culture text for
 * numbers and geometry, and a type-tagged pair of bounds for ranges. Styles go through
 * UnrawelStyle first, which rebuilds them as a flat setter list. It swaps binding and resource
 * setters for the owner's current property values, using
 * BestAttemptToGetDependencyObjectCurrentState.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Model;

internal static class XmlWriterExtensions
{
    /// <summary>
    /// Any failure, including reading the property, is rethrown as ExportException carrying the
    /// owner's type name and the property.
    /// </summary>
    public static void WritePropertyAttribute(this XmlWriter writer, object obj, PropertyInfo info)
    {
        try
        {
            var value = info.GetValue(obj, null);

            if (value == null)
            {
                return;
            }

            // For GridLinePen the owner is cast to SciChartSurface and its GridLinesPanel becomes
            // the parent. If obj is another type, the cast throws and ends up in the
            // ExportException below.
            var propertyValue = info.Name.Equals("GridLinePen") ? ((SciChartSurface) obj).GridLinesPanel : obj;

            var valueString = SerializePropertyValueToString(propertyValue, value, info.Name);
            writer.WriteAttributeString(info.Name, valueString);
        }
        catch (Exception ex)
        {
            throw new ExportException(obj.GetType().Name, info, "Failed while serializing properties", ex);
        }
    }

    /// <summary>
    /// Unlike WritePropertyAttribute, this has no wrapping. First throws InvalidOperationException
    /// when no public property has that name, and errors from reading or serializing propagate
    /// unchanged.
    /// </summary>
    public static void WriteAttributeByName(this XmlWriter writer, object obj, string propertyName)
    {
        object value = default(object);
        var property = new {name = propertyName};

        value = obj.GetType().GetProperties().First(p => p.Name == property.name).GetValue(obj, null);

        if (value == null)
        {
            return;
        }

        var valueString = SerializePropertyValueToString(obj, value, property.name);
        writer.WriteAttributeString(property.name, valueString);
    }

    /// <summary>
    /// Branches are tried top to bottom and the first match wins, so a type caught above, such as
    /// Type, never reaches the IFormattable or ToString fallbacks. Returns null instead of a string
    /// when a Style belongs to a renderable series.
    /// </summary>
    private static string SerializePropertyValueToString(object parentObject, object value, string propertyName)
    {
        string valueString = default(string);
        // GridLinePen is saved as XAML whatever its type, ahead of all the type checks.
        var useGridLinesPenHack = propertyName.Equals("GridLinePen");
        if (useGridLinesPenHack)
        {
            valueString = XamlWriter.Save(value);
            return valueString;
        }

        //Deal with spcific Types e.g. Brushes / Lines
        var brush = value as Brush;
        if (brush != null)
        {
            valueString = XamlWriter.Save(value);
            return valueString;
        }
        else if (value is double[])
        {
            // Example: {1.5, 2} becomes "1.5;2"; the invariant culture keeps the decimal separator
            // a point in every locale.
            valueString = string.Join(";", ((double[]) value).Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray());
        }
        else if (value is Color)
        {
            valueString = XamlWriter.Save(value);
        }
        else if (value is Shape)
        {
            valueString = XamlWriter.Save(value);
        }
        else if (value is IRange)
        {
            //NOTE: We-modify IRange Types to replace Min/Max/StartDate/EndDate etc with DoubleMin, DoubleMax
            // because these objects serialize badly
            var propertyType = value.GetType();
            var doubleRange = ((IRange) value).AsDoubleRange();
            // Example: a range from 0 to 10 is written as its type's full name followed by
            // ";0;10", so the concrete range type is stored next to its bounds read as doubles.
            valueString = String.Format("{0};{1};{2}", propertyType.FullName,
                doubleRange.Min.ToString(CultureInfo.InvariantCulture),
                doubleRange.Max.ToString(CultureInfo.InvariantCulture));
        }
        else if (value is Thickness)
        {
            // Example: Left 1, Top 2, Right 3, Bottom 4 becomes "1,2,3,4".
            var thickness = (Thickness) value;
            // Formatted with the invariant culture, like Size and Point, so the decimal separator
            // is never ambiguous with the comma delimiter.
            valueString = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", thickness.Left, thickness.Top, thickness.Right, thickness.Bottom);
        }
        else if (value is Size)
        {
            var sizeConverter = new SizeConverter();
            valueString = sizeConverter.ConvertToInvariantString(value);
        }
        else if (value is Point)
        {
            var pointConverter = new PointConverter();
            valueString = pointConverter.ConvertToInvariantString(value);
        }
        else if (value is CornerRadius)
        {
            var cornerRadiusConverter = new CornerRadiusConverter();
            valueString = cornerRadiusConverter.ConvertToInvariantString(value);
        }
        else if (value is ItemsPanelTemplate)
        {
            valueString = XamlWriter.Save(value);
        }
        else if (value is ControlTemplate)
        {
            valueString = XamlWriter.Save(value);
        }
        else if (value is Style)
        {
            // Styles owned by a renderable series are not written at all; the caller gets null in
            // place of a string.
            if (parentObject is IRenderableSeries)
                return null;

            var style = (Style) value;
            // Unravel style, copy to new object and remove dependency object
            valueString = XamlWriter.Save(UnrawelStyle(style, parentObject));
        }
        else if (value is DataTemplate)
        {
            var dataTemplate = (DataTemplate) value;
            valueString = XamlWriter.Save(dataTemplate);
        }
        else if (value is Transform)
        {
            var transformConverter = new TransformConverter();
            valueString = transformConverter.ConvertToInvariantString(value);
        }
        else if (value is Type)
        {
            // A Type is written as its full name, with no assembly part.
            valueString = ((Type) value).FullName;
        }
        else if (value is IFormattable)
        {
            // Other formattable values such as numbers use the invariant culture with the default
            // format.
            valueString = ((IFormattable) value).ToString(null, CultureInfo.InvariantCulture);
        }
        else
        {
            // Last resort for anything unmatched is the value's own ToString.
            valueString = value.ToString();
        }

        return valueString;
    }

    private static Style UnrawelStyle(Style style, object associatedObject)
    {
        // Builds a fresh Style with the same TargetType; the source style is only read.
        var newStyle = new Style {TargetType = style.TargetType};

        // Base styles are flattened first by recursing down the whole BasedOn chain. Their setters
        // are copied in before this style's own, so inherited setters come first in the list.
        if (style.BasedOn != null)
        {
            var tempBasesOn = UnrawelStyle(style.BasedOn, associatedObject);
            foreach (var setter in tempBasesOn.Setters)
            {
                newStyle.Setters.Add(setter);
            }
        }

        foreach (var setter in style.Setters)
        {
            // Only Setter entries are copied: other SetterBase kinds are dropped, and so is any
            // setter for a property named Template.
            var dependencyPropertySetter = setter as Setter;
            if (dependencyPropertySetter != null)
            {
                if (!dependencyPropertySetter.Property.Name.Equals("Template"))
                {
                    var property = ((Setter) setter).Property;

                    if (dependencyPropertySetter.Value == null)
                    {
                        // A null setter value is kept as an explicit null setter.
                        newStyle.Setters.Add(new Setter(dependencyPropertySetter.Property, null));
                        continue;
                    }

                    if ((dependencyPropertySetter.Value.GetType() == typeof (Binding)) ||
                        (dependencyPropertySetter.Value.GetType() == typeof (DynamicResourceExtension)) ||  // This results in static colors (no dynamic updates), but theme can be updated at runtime
                        (dependencyPropertySetter.Value.GetType() == typeof (StaticResourceExtension)))
                    {
                        // Binding and resource setters are replaced by the current value read from
                        // the owner, which must be a DependencyObject or the cast throws.
                        var tempSetter = BestAttemptToGetDependencyObjectCurrentState((DependencyObject) associatedObject, property);

                        // if tempSetter = null, which can be the case for default values
                        // we still want the style to be carried across.
                        if (tempSetter == null)
                            continue;

                        newStyle.Setters.Add(tempSetter);
                    }
                    else if (dependencyPropertySetter.Value.GetType() == typeof (Style))
                    {
                        // A nested style is taken from the owner's current value, not from the
                        // setter, and flattened the same way. When the owner has no current style,
                        // the setter is dropped.
                        var currentStyle = ((DependencyObject) associatedObject).GetValue(property) as Style;
                        if (currentStyle == null)
                            continue;

                        var tempSetter = UnrawelStyle(currentStyle, associatedObject);

                        if (tempSetter == DependencyProperty.UnsetValue)
                            continue;

                        // And the if setter is not unset - applied
                        newStyle.Setters.Add(new Setter(property, tempSetter));
                    }
                    else if ((dependencyPropertySetter.Value.GetType() == typeof (ControlTemplate)) ||
                             (dependencyPropertySetter.Value.GetType() == typeof (DataTemplate)))
                    {
                        // Templates, like the plain values in the final branch, are copied across
                        // unchanged.
                        newStyle.Setters.Add(new Setter(dependencyPropertySetter.Property, dependencyPropertySetter.Value));
                    }
                    else 
                    {
                        newStyle.Setters.Add(new Setter(dependencyPropertySetter.Property, dependencyPropertySetter.Value));
                    }
                }
            }
        }

        return newStyle;
    }

    /// <summary>
    /// DependencyObjects are strange beasts - if the RenderableSeries is a dynamic, then none of the setters are really set (they are unset)
    /// therefore, we need to go in to these DependencyObjects and check whether they have a default value, the 'currentLocal' value, or is
    /// null - if it's not null and anything else other than the default - we add the current value to the style so we can mimic the
    /// current object.
    /// </summary>
    /// <see  cref="http://msdn.microsoft.com/en-us/library/system.windows.dependencypropertyhelper.isdefaultvalue%28v=vs.110%29.aspx /" />
    /// <param name="dependencyObj"></param>
    /// <param name="propertyInformation"></param>
    /// <returns></returns>
    private static Setter BestAttemptToGetDependencyObjectCurrentState(DependencyObject dependencyObj, DependencyProperty propertyInformation)
    {
        // GetValue returns the effective value whatever its source; null gives no setter.
        var currentLocal = dependencyObj.GetValue(propertyInformation);

        if (currentLocal == null)
            return null;

        // Example: a current value of 2.0 yields a Setter holding 2.0, while a value whose
        // ToString is empty is skipped.
        if (!string.IsNullOrEmpty(currentLocal.ToString())
            && currentLocal != DependencyProperty.UnsetValue
        )
        {
            return new Setter(propertyInformation, currentLocal);
        }
        else
        {
            return null;
        }
    }
}
