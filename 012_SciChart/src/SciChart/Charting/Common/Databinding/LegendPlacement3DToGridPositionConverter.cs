/*
 * Maps a LegendPlacement to a grid index and returns one of two values depending on whether the
 * parameter mentions a column. Column-mode results are 0, 2 or 3, and the other mode gives 0, 1 or
 * 2.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using SciChart.Charting.ChartModifiers;

namespace SciChart.Charting.Common.Databinding
{
    /// <summary>
    /// Converts a <see cref="LegendPlacement"/> to a GridPosition, usable in Grid.SetRow/Grid.SetColumn methods.
    /// </summary>
    public class LegendPlacement3DToGridPositionConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value returns index 0 without reading the parameter.
            if (value == null)
            {
                return 0;
            }

            var placement = (LegendPlacement)value;
            // A null or non-string parameter counts as column mode. Any string containing COLUMN
            // in any case also does, and every other string selects the second mode.
            var parameterString = parameter as string ?? "Column";

            var isColumn = parameterString.ToUpperInvariant().Contains("COLUMN");

            switch (placement)
            {
                case LegendPlacement.Top:
                    return isColumn ? 0 : 1;
                case LegendPlacement.Bottom:
                    return isColumn ? 3 : 1;
                case LegendPlacement.Left:
                    return isColumn ? 2 : 0;
                case LegendPlacement.Right:
                    return isColumn ? 2 : 2;
                case LegendPlacement.TopRight:
                    return isColumn ? 0 : 2;
                case LegendPlacement.TopLeft:
                    return isColumn ? 0 : 0;
                case LegendPlacement.BottomRight:
                    return isColumn ? 3 : 2;
                case LegendPlacement.BottomLeft:
                    return isColumn ? 3 : 0;
                // Unlisted placements get 2 in column mode and 1 otherwise; for example, Bottom
                // with parameter "Row" returns 1.
                default:
                    return isColumn ? 2 : 1;
            }
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
