/*
 * Draws, lays out and sizes box plot series that share stacked group ids, so that the visible
 * series of one group sit side by side within a single data point slot. DrawStackedSeries waits
 * until every visible series has asked to be drawn. It then caches each group's absolute data
 * point width, runs every series' drawing providers and finally ends each render pass.
 * CalculateColumnWidth reads that cache, so column widths and shifted centres use the widths from
 * the last completed draw. X ranges are padded by part of a data point width, and Y ranges span
 * the minimum and maximum values of all visible series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using SciChart.Drawing.Utility;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    internal class StackedBoxPlotRenderer : StackedSeriesRendererBase<IStackedBoxPlotRenderableSeries>, IStackedBoxPlotWrapper
    {
        private const double DefaultSpacingFactor = 1d;
        /// <summary>
        /// Absolute data point width per stacked group id, cleared and refilled on each full draw;
        /// an id not found here gives a width of 0.
        /// </summary>
        private readonly Dictionary<string, double> groupDataPointWidths = new Dictionary<string, double>();

        /// <inheritdoc />
        public override void DrawStackedSeries(IRenderContext2D renderContext)
        {
            var visibleSeries = stackedSeriesList.Where(s => s.IsVisible);
            // Each visible series requests a draw, and drawing happens only on the last request so
            // that all series are drawn together; with three visible series, the first two calls
            // return early and the third resets the counter and draws.
            drawRequestCount++;
            if (drawRequestCount < visibleSeries.Count())
                return;
            drawRequestCount = 0;

            // Series without point data for the current pass are left out of both the group widths
            // and the drawing.
            var orderedList = visibleSeries.Where(s => s.CurrentRenderPassData?.PointSeries != null).ToList();
            if (!orderedList.Any())
                return;
            groupDataPointWidths.Clear();
            var visibleStackedGroups = orderedList.Select(s => s.StackedGroupId).Distinct();

            foreach (var groupId in visibleStackedGroups)
            {
                // The first series of a group sets the width for the whole group; with no width
                // provider the width is 0, and CalculateColumnWidth then clamps its negative
                // result to 0.
                var firstInGroup = orderedList.First(s => s.StackedGroupId == groupId);
                IRenderPassData renderPassData = firstInGroup.CurrentRenderPassData;
                groupDataPointWidths[groupId] = firstInGroup.DataPointWidthProvider?.GetAbsoluteDataPointWidth(renderPassData.PointRange,
                    renderPassData.XCoordinateCalculator) ?? 0d;
            }

            foreach (var renderPass in orderedList)
            {
                var passData = renderPass.CurrentRenderPassData;
                // Every series is drawn by its providers before any series ends its render pass
                // below.
                renderPass.DrawingProviders.ForEachDo(provider =>
                {
                    provider.OnBeginRenderPass(renderContext);
                    provider.OnDraw(renderContext, passData);
                });
            }

            foreach (var stackedSeries in orderedList)
            {
                // Only series that derive from BaseRenderableSeries have their render pass ended.
                var candlestickSeries = stackedSeries as BaseRenderableSeries;
                if (!(stackedSeries is BaseRenderableSeries))
                    continue;

                candlestickSeries.EndRenderPass(renderContext, stackedSeries.CurrentRenderPassData);
            }
        }

        /// <inheritdoc />
        public int CalculateGroupCountAtX(IStackedBoxPlotRenderableSeries series, double xValue, out int groupIndex)
        {
            var visibleStackedSeries =
                stackedSeriesList.Where(s => s.IsVisible).Where(s => s.StackedGroupId == series.StackedGroupId).ToList();
            // The index is the series' position among the visible members of its group in list
            // order, or -1 when the series is not among them.
            groupIndex = visibleStackedSeries.IndexOf(series);
            return visibleStackedSeries.Count;
        }

        /// <inheritdoc />
        public double CalculateColumnWidth(IStackedBoxPlotRenderableSeries series, out double columnSpacing)
        {
            columnSpacing = 0d;
            var groupsCount = stackedSeriesList.Where(s => s.IsVisible).Count(s => s.StackedGroupId == series.StackedGroupId);
            if (groupsCount == 0)
                return 0.0;

            var foundStackedSeries = stackedSeriesList.Where(s => s.IsVisible && s.StackedGroupId == series.StackedGroupId)
                .FirstOrDefault();
            // The gap between columns is 1 plus the Spacing of the first visible member of the
            // group.
            var spacing = 1 + (foundStackedSeries != null ? foundStackedSeries.Spacing : 0);

            groupDataPointWidths.TryGetValue(series.StackedGroupId, out var all);

            // The group width minus the gaps, shared equally: a width of 30 with 3 series and a
            // Spacing of 2 gives (30 - 2 * 3) / 3 = 8.
            var columnWidth = (all - ((groupsCount - 1) * (spacing))) / groupsCount;

            columnSpacing = spacing;

            return Math.Max(columnWidth, 0.0);
        }

        /// <inheritdoc />
        public double CalculateShiftedColumnCenter(IStackedBoxPlotRenderableSeries series, double xValue,
            double columnWidth, double columnSpacing)
        {
            ICoordinateCalculator<double> xCoordinateCalculator =
                series != null ? series.CurrentRenderPassData?.XCoordinateCalculator : null;

            if (xCoordinateCalculator == null) return 0;

            var groupCountAtX = CalculateGroupCountAtX(series, xValue, out var index);

            if (groupCountAtX <= 0) return 0;

            if (index < 0) return 0;

            // Starts at the pixel of xValue, moves left by half the group's total width (n columns
            // plus n - 1 gaps), steps right by index columns and gaps, then adds half a column;
            // with x = 100, width 8, gap 3 and n = 3 this gives centres of 89, 100 and 111.
            return series.CurrentRenderPassData.XCoordinateCalculator.GetCoordinate(xValue) - columnWidth * groupCountAtX / 2.0
                - columnSpacing * (groupCountAtX - 1) / 2.0 + index * (columnSpacing + columnWidth) +
                0.5 * columnWidth;
        }

        /// <inheritdoc />
        public IRange GetXRange(bool isLogarithmicAxis)
        {
            IRange rangeFactory = null;
            foreach (var t in stackedSeriesList.Where(s => s.IsVisible))
            {
                var stuff = t.DataSeries?.XRange;
                // The X ranges of all visible series are merged into one.
                rangeFactory = rangeFactory == null ? stuff : rangeFactory.Union(stuff);
            }

            if (rangeFactory == null || !rangeFactory.IsDefined)
                return DoubleRange.UndefinedRange;

            if (isLogarithmicAxis)
                return rangeFactory;

            var numericRange = rangeFactory.AsDoubleRange();
            var count = stackedSeriesList.FirstOrDefault(s => s.IsVisible && s.DataSeries != null)?.DataSeries.Count ?? 0;
            // Pads each end by half the average step between points, scaled by DataPointWidth; a
            // range of 0 to 10 with 11 points and a width of 0.8 pads by 0.4 to give -0.4 to 10.4,
            // and with one point or none the padding is half of DataPointWidth.
            var numeric = count > 1 ? ((numericRange.Diff / (count - 1)) / 2.0) * GetDataPointWidth() : (GetDataPointWidth() / 2.0);

            numericRange.Min -= numeric;
            numericRange.Max += numeric;

            return numericRange;
        }

        private double GetDataPointWidth()
        {
            // Takes the first series in the list whether or not it is visible.
            var firstOrDefault = stackedSeriesList.FirstOrDefault();
            if (firstOrDefault == null)
                return 0.0;
            return firstOrDefault.DataPointWidth;
        }

        /// <inheritdoc />
        public override DoubleRange CalculateYRange(IStackedBoxPlotRenderableSeries series, IndexRange xIndexRange,
            bool getPositiveRange)
        {
            var min = double.MaxValue;
            var max = double.MinValue;

            // Every visible box plot series adds to the range, so all series of this renderer
            // share one Y range.
            foreach (var curSeries in stackedSeriesList.Where(s => s.IsVisible && s.DataSeries != null))
            {
                var startIndex = Math.Max(xIndexRange != null ? xIndexRange.Min : 0, 0);
                // With no index range the end index is 0, so only the first point is read.
                var endIndex = Math.Min(xIndexRange != null ? xIndexRange.Max : 0, curSeries.DataSeries.Count - 1);

                if (!(curSeries.DataSeries is IBoxPlotDataSeries boxSeries))
                    continue;

                for (var index = startIndex; index <= endIndex; ++index)
                {
                    var minimumValue = ((IComparable)boxSeries.MinimumValues[index]).ToDouble();
                    var maximumValue = ((IComparable)boxSeries.MaximumValues[index]).ToDouble();

                    if (!minimumValue.IsNaN())
                        min = Math.Min(min, minimumValue);

                    if (!maximumValue.IsNaN())
                        max = Math.Max(max, maximumValue);
                }
            }

            return RangeFactory.NewRange(min, max).AsDoubleRange();
        }

        /// <inheritdoc />
        public override Tuple<double, double> AccumulateYValueAtX(IStackedBoxPlotRenderableSeries series, int index, bool useResampledData = false)
        {
            // Resampled values are returned as (max, min) when the index is inside the point
            // series; otherwise the code falls back to the raw data series.
            if (useResampledData)
            {
                if (series?.CurrentRenderPassData?.PointSeries is BoxPointSeries boxPointSeries)
                {
                    if (index >= 0 && index < boxPointSeries.Count)
                        return new Tuple<double, double>(boxPointSeries.MaxValues[index],
                            boxPointSeries.MinValues[index]);
                }
            }

            if (!(series?.DataSeries is IBoxPlotDataSeries boxSeries))
                return new Tuple<double, double>(double.NaN, double.NaN);
            if (index < 0 || index >= series.DataSeries.Count)
                return new Tuple<double, double>(double.NaN, double.NaN);

            return new Tuple<double, double>(((IComparable)boxSeries.MaximumValues[index]).ToDouble(),
                ((IComparable)boxSeries.MinimumValues[index]).ToDouble());
        }

        /// <inheritdoc />
        public override HitTestInfo ShiftHitTestInfo(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius,
            IStackedBoxPlotRenderableSeries series)
        {
            if (series?.DataSeries == null)
                return nearestHitResult;

            if (series.CurrentRenderPassData == null || nearestHitResult.IsEmpty())
                return nearestHitResult;

            var isVerticalChart = series.CurrentRenderPassData.IsVerticalChart;

            double groupWidth = CalculateColumnWidth(series, out double spacing);
            // Works in swapped coordinates so that the same X shift serves vertical charts.
            var swappedHitPoint = PathGeometryHelper.SwapPointXY(nearestHitResult.HitTestPoint, isVerticalChart);
            double shiftedColumnCenter = CalculateShiftedColumnCenter(series,
                nearestHitResult.XValue.ToDouble(), groupWidth, spacing);
            var shiftedPoint = new Point(shiftedColumnCenter, swappedHitPoint.Y);
            nearestHitResult.HitTestPoint = PathGeometryHelper.SwapPointXY(shiftedPoint, isVerticalChart);
            // A hit needs the moved point to lie within the hit radius of the raw point.
            nearestHitResult.IsHit = PointUtil.Distance(nearestHitResult.HitTestPoint, rawPoint) < hitTestRadius;
            // A vertical hit means the raw point lies within half a column of the shifted centre
            // along the X direction, or along Y on vertical charts.
            nearestHitResult.IsVerticalHit =
                (isVerticalChart ? Math.Abs(shiftedColumnCenter - rawPoint.Y) : Math.Abs(shiftedColumnCenter - rawPoint.X)) < (groupWidth / 2.0);
            return nearestHitResult;
        }
    }
}
