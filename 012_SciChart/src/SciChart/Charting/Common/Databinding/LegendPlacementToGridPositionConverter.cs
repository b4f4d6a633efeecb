/*
 * Maps a LegendPlacement to a grid index, with column-mode results of 1, 3 or 5 and results of 0,
 * 2 or 4 in the other mode. The parameter selects column mode when it contains COLUMN, ignoring
 * case, and also when it is null or not a string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using SciChart.Charting.ChartModifiers;

namespace SciChart.Charting.Common.Databinding
{
    /// <summary>
    ///     Converts a <see cref="LegendPlacement"/> to a GridPosition, usable in Grid.SetRow/Grid.SetColumn methods.
    /// </summary>
    public class LegendPlacementToGridPositionConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value returns 0, which is not one of the column-mode results.
            if (value == null)
            {
                return 0;
            }

            var placement = (LegendPlacement)value;
            var parameterString = parameter as string ?? "Column";
            
            var isColumn = parameterString.ToUpperInvariant().Contains("COLUMN");

            switch (placement)
            {
                // Top-side placements share 1 in column mode and bottom-side ones share 5; in the
                // other mode, left-side ones share 0 and right-side ones share 4.
                case LegendPlacement.Top:
                    return isColumn ? 1 : 2;
                case LegendPlacement.Bottom:
                    return isColumn ? 5 : 2;
                case LegendPlacement.Left:
                    return isColumn ? 3 : 0;
                case LegendPlacement.Right:
                    return isColumn ? 3 : 4;
                case LegendPlacement.TopRight:
                    return isColumn ? 1 : 4;
                case LegendPlacement.TopLeft:
                    return isColumn ? 1 : 0;
                case LegendPlacement.BottomRight:
                    return isColumn ? 5 : 4;
                case LegendPlacement.BottomLeft:
                    return isColumn ? 5 : 0;
                default:
                    // Unlisted placements get the middle values, 3 or 2; for example, Left with
                    // "Row" returns 0.
                    return isColumn ? 3 : 2;
            }
        }
        
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
