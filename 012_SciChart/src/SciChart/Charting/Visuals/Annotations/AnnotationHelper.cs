using System;
using System.Windows;

using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Visuals.Annotations
{
    public partial class AnnotationHelper
    {
        public AnnotationHelper()
        {
        }

        public static IComparable[] FromCoordinates(Point coords, IAxis xAxis, IAxis yAxis, AnnotationCoordinateMode coordinateMode)
        {
            // Splits the point into its two screen components and defers to the coordinate-based
            // overload.
            return FromCoordinates(coords.X, coords.Y, xAxis, yAxis, coordinateMode);
        }

        /// <summary>
        /// Returns a two-element array. Index 0 always holds the xAxis value and index 1 the yAxis
        /// value, whichever screen direction each axis runs in.
        /// </summary>
        private static IComparable[] FromCoordinates(double xCoord, double yCoord, IAxis xAxis, IAxis yAxis, AnnotationCoordinateMode coordinateMode)
        {
            IComparable[] rtn = new IComparable[2];
            // When the X axis is vertical (a rotated chart), the screen Y coordinate belongs to
            // the X axis and the screen X coordinate to the Y axis.
            rtn[0] = xAxis.IsHorizontalAxis ? GetValueFromCoordinate(xCoord, xAxis, coordinateMode) : GetValueFromCoordinate(yCoord, xAxis, coordinateMode);
            rtn[1] = xAxis.IsHorizontalAxis ? GetValueFromCoordinate(yCoord, yAxis, coordinateMode) : GetValueFromCoordinate(xCoord, yAxis, coordinateMode);
            return rtn;
        }

        private static IComparable GetValueFromCoordinate(double coord, IAxis axis, AnnotationCoordinateMode coordinateMode)
        {
            // Throws rather than returning null, so callers never get a half-filled result array.
            if (axis == null)
            {
                throw new InvalidOperationException("Cannot get data-value from coordinate as the associated Axis is null");
            }

            IComparable dataValue;
            var direction = axis.IsHorizontalAxis ? XyDirection.XDirection : XyDirection.YDirection;

            // Relative mode applies to both axes. RelativeX and RelativeY only apply when this
            // axis runs in the matching screen direction.
            if (coordinateMode == AnnotationCoordinateMode.Relative ||
                (coordinateMode == AnnotationCoordinateMode.RelativeX && direction == XyDirection.XDirection) ||
                (coordinateMode == AnnotationCoordinateMode.RelativeY && direction == XyDirection.YDirection))
            {
                dataValue = GetDataValue(coord, axis);
            }
            else
            {
                IAxisCore axisCore = axis;
                var calculator = axisCore.GetCurrentCoordinateCalculator();

                // Category axes return an index, not a data value. Casting to int turns the index
                // into a whole-number position, so 3.7 becomes 3.
                if (calculator is ICategoryCoordinateCalculator<DateTime> dateCategoryCalculator)
                {
                    dataValue = (int)dateCategoryCalculator.GetDataValue(coord);
                }
                else if (calculator is ICategoryCoordinateCalculator<double> doubleCategoryCalculator)
                {
                    dataValue = (int)doubleCategoryCalculator.GetDataValue(coord);
                }
                else
                {
                    // Value axes convert the pixel straight to a data value, with no rounding.
                    dataValue = axisCore.GetDataValue(coord);
                }
            }

            return dataValue;
        }
    }
}
