/*
 * Computes bar widths for series whose data points all share one width, in data units through
 * GetRelativeDataPointWidth and in pixels through GetAbsoluteDataPointWidth. Init must be called
 * with the series first, because both methods read its axis, data series and width settings
 * through the stored reference. In Relative mode the pixel width is the span of one data step
 * scaled by the series' DataPointWidth fraction.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using System;
using System.Linq;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Simple DataPoint width provider implementation when all data points (of stacked series for example) have the same width
    /// </summary>
    public class UniformDataPointWidthProvider : IUniformDataPointWidthProvider
    {
        private IBarRenderableSeries _renderSeries;
        /// <summary>
        /// Returned directly as the pixel width when the point range has zero span in Relative
        /// mode.
        /// </summary>
        private double _singleBarWidthAbsolute = 100;

        /// <inheritdoc />
        public IBarRenderableSeries RenderableSeries
        {
            get { return _renderSeries; }
        }

        /// <inheritdoc />
        public double SingleBarWidthAbsolute
        {
            get { return _singleBarWidthAbsolute; }
            set { _singleBarWidthAbsolute = value; }
        }

        /// <inheritdoc />
        public virtual void Init(IBarRenderableSeries renderSeries)
        {
            _renderSeries = renderSeries;
        }

        /// <inheritdoc />
        public virtual double GetRelativeDataPointWidth(IndexRange pointRange)
        {
            var xAxis = _renderSeries.XAxis;
            var dataSeries = _renderSeries.DataSeries;

            // NaN means no width can be derived, since there is no data or the index range is
            // undefined.
            if (dataSeries == null || !dataSeries.HasValues ||
                pointRange == null || !pointRange.IsDefined)
                return double.NaN;

            // On a category axis each point takes one index slot, so the relative width is one
            // unit.
            if (xAxis is ICategoryAxis)
                return 1;

            if (xAxis is IIndexAxis)
                return double.NaN;


            // determine xSpacing
            double xSpacing = dataSeries.MinXSpacing;

            // A single point has no spacing, so the width is a third of the range padded around
            // its X value; a padded range with Diff 3 gives a width of 1.
            if (dataSeries.Count == 1)
            {
                var xValue = ((IComparable)dataSeries.XValues[0]).ToDouble();
                xSpacing = DateRangePadder.PadRange(xAxis, new DoubleRange(xValue, xValue)).Diff.ToDouble() / 3;
                return xSpacing;
            }

            // Falls back to average spacing when MinXSpacing is undefined, the data is unsorted or
            // the axis is logarithmic.
            if (!xSpacing.IsDefined() || !dataSeries.IsSorted || (xAxis != null && xAxis.IsLogarithmicAxis))
            {
                // Widens a zero-span range by one index so the average spans two points; this
                // changes the passed IndexRange object in place.
                if (pointRange.IsZero)
                    pointRange.Max += 1;

                var xValMax = ((IComparable)dataSeries.XValues[pointRange.Max]).ToDouble();
                var xValMin = ((IComparable)dataSeries.XValues[pointRange.Min]).ToDouble();

                // For unsorted data the index ends do not bound the X values, so the full X range
                // and all points are used instead.
                if (!dataSeries.IsSorted)
                {
                    var range = dataSeries.XRange.AsDoubleRange();
                    xValMax = range.Max;
                    xValMin = range.Min;
                    pointRange = new IndexRange(0, dataSeries.Count - 1);
                }

                // Average spacing per point: X values from 0 to 10 over indices 0..4 give 10 / (4
                // + 1) = 2.
                xSpacing = Math.Abs(xValMax - xValMin) / (pointRange.Diff + 1);
            }

            return xSpacing;
        }

        /// <inheritdoc />
        public double GetAbsoluteDataPointWidth(IndexRange pointRange, ICoordinateCalculator<double> coordinateCalculator)
        {
            double absDataPointWidth = _renderSeries.DataPointWidth;

            switch (_renderSeries.DataPointWidthMode)
            {
                case DataPointWidthMode.Relative:
                    if (pointRange != null && pointRange.IsZero)
                        return SingleBarWidthAbsolute;

                    if (pointRange != null)
                    {
                        var indexCalculator = coordinateCalculator as IIndexCoordinateCalculator;

                        // Pixels per index step times the width fraction: indices 0..10 spanning
                        // 500 pixels with DataPointWidth 0.8 give 500 / 10 * 0.8 = 40. With
                        // flipped coordinates the ends are swapped so the difference stays
                        // positive.
                        if (indexCalculator != null)
                        {
                            var valueMin = indexCalculator.TransformIndexToData(pointRange.Min);
                            var valueMax = indexCalculator.TransformIndexToData(pointRange.Max);

                            var minCoord = coordinateCalculator.HasFlippedCoordinates
                                ? indexCalculator.GetCoordinate(valueMax)
                                : indexCalculator.GetCoordinate(valueMin);

                            absDataPointWidth = ((coordinateCalculator.HasFlippedCoordinates
                                ? indexCalculator.GetCoordinate(valueMin)
                                : indexCalculator.GetCoordinate(valueMax)) - minCoord) /
                                pointRange.Diff * _renderSeries.DataPointWidth;

                            return absDataPointWidth;
                        }
                    }

                    double relativeDataPointWidth = GetRelativeDataPointWidth(pointRange);

                    double valMin = coordinateCalculator.VisibleMin;
                    // Category calculators measure the width from zero rather than from the
                    // visible minimum.
                    if (coordinateCalculator.IsCategoryAxisCalculator)
                        valMin = 0;

                    double valMax = valMin + relativeDataPointWidth;

                    var dateRangeCalc = coordinateCalculator as IDiscontinuousCoordinateCalculator;
                    // If the end of the one-point span falls in a calendar gap, the span is moved
                    // to start at the next date after the gap.
                    if (dateRangeCalc != null && dateRangeCalc.Calendar != null && dateRangeCalc.Calendar.IsValueInGap(valMax.ToDateTime()))
                    {
                        //Move the range out of the calendar gaps
                        int n = 0;
                        double valMinOld = valMin;
                        double valMaxOld = valMax;
                        DateTime valMaxDate = valMax.ToDateTime();
                        while (dateRangeCalc.Calendar.IsValueInGap(valMaxDate))
                        {
                            // After eleven moves that still end in a gap, the original span is
                            // restored and used.
                            if (n++ > 10)
                            {
                                valMin = valMinOld;
                                valMax = valMaxOld;
                                break;
                            }

                            valMin = dateRangeCalc.Calendar.GetClosestBiggerDate(valMaxDate).ToDouble();
                            valMax = valMin + relativeDataPointWidth;
                            valMaxDate = valMax.ToDateTime();
                        }
                    }

                    double indexRangeCoordMin = coordinateCalculator.GetCoordinate(valMin);

                    // Math.Abs keeps the width positive on flipped axes.
                    absDataPointWidth = Math.Abs(coordinateCalculator.GetCoordinate(valMax) - indexRangeCoordMin) * _renderSeries.DataPointWidth;

                    return absDataPointWidth;
            }

            // For any mode other than Relative, DataPointWidth is already a pixel width and is
            // returned unchanged.
            return absDataPointWidth;
        }
    }
}
