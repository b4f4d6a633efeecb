/*
 * Turns a line annotation's bound X value into the value its label shows, using the axis the
 * annotation uses. On a category axis a number is read as an index and mapped to that category's
 * data value. A string is placed on the axis and read back as a data value. ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using SciChart.Charting.Common.Databinding;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;

internal class LineAnnotationLabelConverter : ValueConverterBase, IValueConverter
{
    private readonly LineAnnotationWithLabelsBase _annotation;

    internal LineAnnotationLabelConverter(LineAnnotationWithLabelsBase annotation)
    {
        ArgumentGuard.NotNull(annotation, StringResources.GetString(232526));
        _annotation = annotation;
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null value, or an annotation with no X axes yet, passes through unchanged.
        if (value == null || !_annotation.XAxes.Any())
        {
            return value;
        }

        var axis = _annotation.GetUsedAxis();
        if (axis == null)
        {
            return null;
        }

        if (axis is ICategoryAxis)
        {
            var categoryCalculator = axis.GetCurrentCoordinateCalculator() as ICategoryCoordinateCalculator;
            if (categoryCalculator != null)
            {
                int index;
                try
                {
                    index = System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
                }
                catch (OverflowException)
                {
                    // An index too large for int is clamped by its sign: a long of -5,000,000,000
                    // gives 0, and 5,000,000,000 gives int.MaxValue.
                    var zero = NumericTypes.GetZeroValue(value.GetType());
                    index = ((IComparable) value).CompareTo(zero) < 0 ? 0 : int.MaxValue;
                }

                value = categoryCalculator.TransformIndexToData(index);
            }
        }

        if (value is string)
        {
            // A string is turned into a screen coordinate and then back into a value of the axis's
            // own data type.
            var coordinate = axis.GetCoordinate((IComparable) value);
            value = axis.GetDataValue(coordinate);
        }

        return value;
    }

    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
