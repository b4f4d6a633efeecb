using System;
using System.Windows;

using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;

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

        /// <summary>
        /// The data values of a point on the canvas with the calculators of the annotation's axes:
        /// index 0 of the X axis, index 1 of the Y axis, whichever screen direction each runs in.
        /// </summary>
        internal static IComparable[] FromCoordinates(Point coords, ICoordinateCalculator<double> xCalculator, ICoordinateCalculator<double> yCalculator, Size canvasSize, AnnotationCoordinateMode coordinateMode)
        {
            var xHorizontal = xCalculator.IsHorizontalAxisCalculator;
            return new[]
            {
                FromCoordinate(xHorizontal ? coords.X : coords.Y, xHorizontal ? canvasSize.Width : canvasSize.Height, xCalculator, IsRelative(coordinateMode, xHorizontal)),
                FromCoordinate(xHorizontal ? coords.Y : coords.X, xHorizontal ? canvasSize.Height : canvasSize.Width, yCalculator, IsRelative(coordinateMode, !xHorizontal)),
            };
        }

        /// <summary>
        /// Whether a coordinate along the screen direction is given relative to the canvas (0 to
        /// 1) rather than as a data value.
        /// </summary>
        internal static bool IsRelative(AnnotationCoordinateMode coordinateMode, bool isHorizontal)
        {
            return coordinateMode == AnnotationCoordinateMode.Relative ||
                (coordinateMode == AnnotationCoordinateMode.RelativeX && isHorizontal) ||
                (coordinateMode == AnnotationCoordinateMode.RelativeY && !isHorizontal);
        }

        /// <summary>
        /// The pixel of a value along the canvas: a relative value times the canvas size, else
        /// the calculator's coordinate (on a category axis a DateTime value is found among the
        /// categories, any other value is the index).
        /// </summary>
        internal static double ToCoordinate(IComparable dataValue, double canvasMeasurement, ICoordinateCalculator<double> calculator, bool isRelative)
        {
            if (dataValue == null || (calculator == null && !isRelative))
            {
                return double.NaN;
            }

            if (isRelative)
            {
                return dataValue.ToDouble() * canvasMeasurement;
            }

            var categoryCalculator = calculator as ICategoryCoordinateCalculator;
            return calculator.GetCoordinate(categoryCalculator != null && dataValue is DateTime ? categoryCalculator.TransformDataToIndex(dataValue) : dataValue.ToDouble());
        }

        /// <summary>
        /// The value at a pixel along the canvas, the inverse of <see cref="ToCoordinate"/>; on a
        /// category axis the whole index.
        /// </summary>
        internal static IComparable FromCoordinate(double coordinate, double canvasMeasurement, ICoordinateCalculator<double> calculator, bool isRelative)
        {
            if (isRelative)
            {
                return coordinate / canvasMeasurement;
            }

            var dataValue = calculator.GetDataValue(coordinate);
            return calculator is ICategoryCoordinateCalculator ? (IComparable)(int)dataValue : dataValue;
        }

        /// <summary>
        /// The relative value (0 to 1) of a coordinate along the axis.
        /// </summary>
        private static IComparable GetDataValue(double coord, IAxis axis)
        {
            return coord / axis.GetAxisSize();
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
