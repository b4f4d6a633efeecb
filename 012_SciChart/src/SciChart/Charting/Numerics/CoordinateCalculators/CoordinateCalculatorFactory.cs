/*
 * Builds the coordinate calculator for one axis from its AxisParams, testing the axis kinds in a
 * fixed priority: index, category, discontinuous, logarithmic, polar, then linear. Polar Y axes
 * and plain axes both go through Create, which picks one of two linear calculator classes. Every
 * chosen calculator is then cast to CoordinateCalculatorBase and given the axis offset and polar
 * flag.
 */
using System;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

namespace SciChart.Charting.Numerics.CoordinateCalculators
{
    public sealed class CoordinateCalculatorFactory : ICoordinateCalculatorFactory
    {
        public ICoordinateCalculator<double> New(AxisParams arg)
        {
            ICoordinateCalculator<double> calculator;

            if (arg.IsIndexAxis)
            {
                if (arg.FlipCoordinates)
                {
                    calculator = new FlippedIndexCoordinateCalculator(arg.AxisSize, new DoubleRange(arg.VisibleMin, arg.VisibleMax),
                        arg.IsHorizontalAxis, arg.indexCalculator, arg.IsPointsIndexData, arg.IsDateTimeIndexData);
                }
                else
                {
                    calculator = new IndexCoordinateCalculator(arg.AxisSize, new DoubleRange(arg.VisibleMin, arg.VisibleMax),
                        arg.IsHorizontalAxis, arg.indexCalculator, arg.IsPointsIndexData, arg.IsDateTimeIndexData);
                }
            }
            else if (arg.IsCategoryAxis)
            {
                // The visible range is truncated to whole indices, so VisibleMin 2.7 and
                // VisibleMax 9.9 become IndexRange(2, 9).
                calculator = new CategoryCoordinateCalculator(arg.DataPointWidth, arg.AvailableWidth, new IndexRange((int)arg.VisibleMin, (int)arg.VisibleMax),
                    arg.IsHorizontalAxis, arg.XValues, arg.xIsSorted, false, arg.FlipCoordinates);
            }
            else if (arg.HasDiscontinuousAxis)
            {
                calculator = new DiscontinuousCalculator(arg.Calendar, arg.AxisSize, arg.VisibleMin, arg.VisibleMax, arg.IsXAxis, arg.IsHorizontalAxis, arg.FlipCoordinates, -1);
            }
            else if (arg.IsLogAxis)
            {
                calculator = new LogarithmicCoordinateCalculator(arg.AxisSize, arg.VisibleMin, arg.VisibleMax, arg.LogarithmicBase,
                    arg.IsXAxis, arg.IsHorizontalAxis, arg.FlipCoordinates, arg.IsCenterAxis);
            }
            else if (arg.IsPolarAxis)
            {
                if (arg.IsXAxis)
                {
                    calculator = new PolarCoordinateCalculator(arg.VisibleMin, arg.VisibleMax, true, arg.IsHorizontalAxis, arg.FlipCoordinates, arg.PolarStartAngle);
                }
                else
                {
                    // A polar Y axis inverts the flip flag, so an unflipped one gets
                    // LinearCalculator.
                    calculator = Create(arg, !arg.FlipCoordinates);
                }
            }
            else
            {
                // XOR picks the class: an unflipped X axis (true ^ false = true) gets
                // LinearCalculator, an unflipped Y axis gets LinearCoordinateCalculator, and
                // flipping swaps both.
                calculator = Create(arg, arg.IsXAxis ^ arg.FlipCoordinates);
            }

            if (calculator == null)
            {
                throw new InvalidOperationException(StringResources.GetString(32196));
            }

            // The cast requires every calculator built above to derive from
            // CoordinateCalculatorBase; otherwise it throws InvalidCastException.
            var calculatorBase = (CoordinateCalculatorBase)calculator;
            calculatorBase.CoordinatesOffset = arg.Offset;
            calculatorBase.IsPolarAxisCalculator = arg.IsPolarAxis;
            return calculator;
        }

        /// <summary>
        /// The flip argument only chooses the class; both constructors still receive the axis's own
        /// FlipCoordinates.
        /// </summary>
        private static ICoordinateCalculator<double> Create(AxisParams arg, bool flip)
        {
            if (flip)
            {
                return new LinearCalculator(arg.AxisSize, arg.VisibleMin, arg.VisibleMax, arg.IsXAxis, arg.IsHorizontalAxis, arg.FlipCoordinates, false);
            }

            return new LinearCoordinateCalculator(arg.AxisSize, arg.VisibleMin, arg.VisibleMax, arg.IsXAxis, arg.IsHorizontalAxis, arg.FlipCoordinates, false);
        }
    }
}
