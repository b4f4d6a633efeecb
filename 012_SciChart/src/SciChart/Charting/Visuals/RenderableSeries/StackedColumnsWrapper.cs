using System;
using System.Linq;
using System.Windows;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Utility;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Lays out the stacked columns of a surface: each group takes a slot of the bar width at an
    /// X, its columns stacked in the order they were added.
    /// </summary>
    internal class StackedColumnsWrapper : StackedSeriesRendererBase<IStackedColumnRenderableSeries>, IStackedColumnsWrapper
    {
        public double CalculateColumnWidth(IStackedColumnRenderableSeries series, out double columnSpacing)
        {
            var groups = VisibleGroups();
            var first = stackedSeriesList.FirstOrDefault(s => s.IsVisible && s.CurrentRenderPassData != null);
            columnSpacing = first != null ? first.Spacing : 0d;
            if (groups.Length == 0 || first == null)
            {
                return 0d;
            }

            var passData = first.CurrentRenderPassData;
            var all = first.DataPointWidthProvider != null ? first.DataPointWidthProvider.GetAbsoluteDataPointWidth(passData.PointRange, passData.XCoordinateCalculator) : 0d;
            if (double.IsNaN(all))
            {
                return 0d;
            }

            // The slot is shared by the groups, with a gap between neighbours.
            return Math.Max((all - (groups.Length - 1) * columnSpacing) / groups.Length, 0d);
        }

        public double CalculateShiftedColumnCenter(IStackedColumnRenderableSeries series, double xValue, double columnWidth, double columnSpacing)
        {
            var xCalculator = series?.CurrentRenderPassData?.XCoordinateCalculator;
            var groups = VisibleGroups();
            var index = Array.IndexOf(groups, series?.StackedGroupId);
            if (xCalculator == null || index < 0)
            {
                return 0d;
            }

            // The groups span N widths and N - 1 gaps centred on the X.
            return xCalculator.GetCoordinate(xValue) - columnWidth * groups.Length / 2d - columnSpacing * (groups.Length - 1) / 2d
                   + index * (columnWidth + columnSpacing) + columnWidth / 2d;
        }

        public IRange GetYRangeAtX(IStackedColumnRenderableSeries series, Func<IStackedColumnRenderableSeries, double> yValueSelector)
        {
            var min = 0d;
            var max = 0d;
            foreach (var other in GetStackedSeriesFromSameGroup(series.StackedGroupId).Where(s => s.IsVisible))
            {
                var y = yValueSelector(other);
                if (double.IsNaN(y))
                {
                    continue;
                }
                if (y < 0)
                {
                    min += y;
                }
                else
                {
                    max += y;
                }
            }
            return new DoubleRange(min, max);
        }

        /// <summary>
        /// Moves the hit point onto the column of the series' group, at the top of its stack.
        /// </summary>
        public override HitTestInfo ShiftHitTestInfo(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius, IStackedColumnRenderableSeries series)
        {
            nearestHitResult = base.ShiftHitTestInfo(rawPoint, nearestHitResult, hitTestRadius, series);
            if (nearestHitResult.IsEmpty() || series.CurrentRenderPassData == null)
            {
                return nearestHitResult;
            }

            var isVertical = series.CurrentRenderPassData.IsVerticalChart;
            var width = CalculateColumnWidth(series, out var spacing);
            var center = CalculateShiftedColumnCenter(series, nearestHitResult.XValue.ToDouble(), width, spacing);
            var point = PathGeometryHelper.SwapPointXY(nearestHitResult.HitTestPoint, isVertical);
            nearestHitResult.HitTestPoint = PathGeometryHelper.SwapPointXY(new Point(center, point.Y), isVertical);
            var raw = PathGeometryHelper.SwapPointXY(rawPoint, isVertical);
            nearestHitResult.IsVerticalHit = Math.Abs(center - raw.X) < width / 2d;
            return nearestHitResult;
        }

        /// <summary>
        /// For the point at <paramref name="index"/> of this frame: the number of groups at its X
        /// (the return value), the slot of the series' group among them, and the bottom and top
        /// of the series' column.
        /// </summary>
        public int GetSeriesIndexAndAccumYValues(IStackedColumnRenderableSeries series, int index, out int indexOfSeries, out Tuple<double, double> yValues)
        {
            var groups = VisibleGroups();
            indexOfSeries = Array.IndexOf(groups, series.StackedGroupId);
            var topAndBottom = AccumulateYValueAtX(series, index, true);
            yValues = new Tuple<double, double>(topAndBottom.Item2, topAndBottom.Item1);
            return groups.Length;
        }

        private string[] VisibleGroups()
        {
            return stackedSeriesList.Where(s => s.IsVisible).Select(s => s.StackedGroupId).Distinct().ToArray();
        }
    }
}
