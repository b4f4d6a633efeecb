using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// The stacked series of one kind on a surface, drawn together once per frame.
    /// </summary>
    public interface IStackedSeriesWrapperBase<T> where T : IStackedRenderableSeries
    {
        int StackedSeriesCount { get; }

        void AddSeries(T series);

        void RemoveSeries(T series);

        void DrawStackedSeries(IRenderContext2D renderContext);

        DoubleRange CalculateYRange(T series, IndexRange xIndexRange, bool getPositiveRange);

        Tuple<double, double> AccumulateYValueAtX(T series, int index, bool useResampledData = false);

        HitTestInfo ShiftHitTestInfo(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius, T series);

        /// <summary>
        /// The series of a group, in stacking order.
        /// </summary>
        IList<T> GetStackedSeriesFromSameGroup(string groupId);

        /// <summary>
        /// Restacks a series whose group changed; the series keeps its place in the stacking order.
        /// </summary>
        void MoveSeriesToAnotherGroup(T series, string oldGroupId, string newGroupId);
    }

    /// <summary>
    /// Holds the stacked series of one kind in the order they were added. Each series asks to be
    /// drawn; the frame is drawn when the last visible one has asked, lower series first.
    /// </summary>
    internal abstract class StackedSeriesRendererBase<T> : IStackedSeriesWrapperBase<T> where T : IStackedRenderableSeries
    {
        /// <summary>
        /// The stacked series, in stacking order.
        /// </summary>
        protected readonly List<T> stackedSeriesList = new List<T>();

        /// <summary>
        /// How many series have asked to be drawn in this frame.
        /// </summary>
        protected int drawRequestCount;

        public int StackedSeriesCount
        {
            get { return stackedSeriesList.Count; }
        }

        public void AddSeries(T series)
        {
            if (!stackedSeriesList.Contains(series))
            {
                stackedSeriesList.Add(series);
            }
        }

        public void RemoveSeries(T series)
        {
            stackedSeriesList.Remove(series);
        }

        public virtual void DrawStackedSeries(IRenderContext2D renderContext)
        {
            var visibleSeries = stackedSeriesList.Where(s => s.IsVisible).ToList();
            drawRequestCount++;
            if (drawRequestCount < visibleSeries.Count)
            {
                return;
            }
            drawRequestCount = 0;

            var drawn = visibleSeries.Where(s => s.CurrentRenderPassData?.PointSeries != null).ToList();
            foreach (var series in drawn)
            {
                var passData = series.CurrentRenderPassData;
                series.DrawingProviders.ForEachDo(provider =>
                {
                    provider.OnBeginRenderPass(renderContext);
                    provider.OnDraw(renderContext, passData);
                });
            }

            // The frame ends for each series once all are drawn, so labels sit on top.
            foreach (var series in drawn.OfType<BaseRenderableSeries>())
            {
                series.EndRenderPass(renderContext, series.CurrentRenderPassData);
            }
        }

        public IList<T> GetStackedSeriesFromSameGroup(string groupId)
        {
            return stackedSeriesList.Where(s => s.StackedGroupId == groupId).ToList();
        }

        /// <summary>
        /// The group of a series is read from the series, so nothing is kept to move; the surface
        /// is redrawn with the new stacks.
        /// </summary>
        public void MoveSeriesToAnotherGroup(T series, string oldGroupId, string newGroupId)
        {
            (series as BaseRenderableSeries)?.OnInvalidateParentSurface();
        }

        /// <summary>
        /// Whether a series of the group stacks to one hundred percent.
        /// </summary>
        public bool IsOneHundredPercentGroup(string groupId)
        {
            return stackedSeriesList.Any(s => s.StackedGroupId == groupId && IsOneHundredPercent(s));
        }

        /// <summary>
        /// The range of the stacked tops and bottoms of the series' group between the indices.
        /// </summary>
        public virtual DoubleRange CalculateYRange(T series, IndexRange xIndexRange, bool getPositiveRange)
        {
            var min = double.MaxValue;
            var max = double.MinValue;
            var count = series.DataSeries == null ? 0 : series.DataSeries.Count;
            var first = Math.Max(xIndexRange != null ? xIndexRange.Min : 0, 0);
            var last = Math.Min(xIndexRange != null ? xIndexRange.Max : count - 1, count - 1);
            for (var index = first; index <= last; index++)
            {
                var topAndBottom = AccumulateYValueAtX(series, index);
                foreach (var y in new[] { topAndBottom.Item1, topAndBottom.Item2 })
                {
                    if (double.IsNaN(y) || (getPositiveRange && y <= 0))
                    {
                        continue;
                    }
                    min = Math.Min(min, y);
                    max = Math.Max(max, y);
                }
            }
            return min > max ? DoubleRange.UndefinedRange : new DoubleRange(min, max);
        }

        /// <summary>
        /// The top (with the series' own value) and the bottom (without it) of the series at the
        /// index, stacked on the visible series of its group added before it. In a one hundred
        /// percent group the values are shares of the group's total at the index. With
        /// <paramref name="useResampledData"/> the index is one of the points drawn in this frame.
        /// </summary>
        public virtual Tuple<double, double> AccumulateYValueAtX(T series, int index, bool useResampledData = false)
        {
            var group = stackedSeriesList.Where(s => s.IsVisible && s.StackedGroupId == series.StackedGroupId).ToList();
            var position = group.IndexOf(series);
            if (position < 0)
            {
                return new Tuple<double, double>(double.NaN, double.NaN);
            }

            var values = group.Select(s => YValueAt(s, index, useResampledData)).ToList();
            return StackedValues.Accumulate(values, position, IsOneHundredPercentGroup(series.StackedGroupId));
        }

        /// <summary>
        /// Moves the hit point up to the stacked top of the series at the hit index.
        /// </summary>
        public virtual HitTestInfo ShiftHitTestInfo(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius, T series)
        {
            var yCalculator = series.CurrentRenderPassData?.YCoordinateCalculator;
            if (yCalculator == null || nearestHitResult.IsEmpty())
            {
                return nearestHitResult;
            }

            var top = AccumulateYValueAtX(series, nearestHitResult.DataSeriesIndex).Item1;
            var point = nearestHitResult.HitTestPoint;
            var coordinate = yCalculator.GetCoordinate(top);
            nearestHitResult.HitTestPoint = series.CurrentRenderPassData.IsVerticalChart ? new Point(coordinate, point.Y) : new Point(point.X, coordinate);
            return nearestHitResult;
        }

        /// <summary>
        /// The Y value of a series at a data index, or at the index of a point drawn in this frame.
        /// </summary>
        protected static double YValueAt(T series, int index, bool useResampledData)
        {
            if (useResampledData)
            {
                var points = series.CurrentRenderPassData?.PointSeries;
                return points != null && index >= 0 && index < points.Count ? points.YValues[index] : double.NaN;
            }

            var dataSeries = series.DataSeries;
            if (dataSeries == null || index < 0 || index >= dataSeries.Count)
            {
                return double.NaN;
            }
            return ((IComparable)dataSeries.YValues[index]).ToDouble();
        }

        /// <summary>
        /// Series that cannot stack to one hundred percent (box plots) throw on the question.
        /// </summary>
        private static bool IsOneHundredPercent(T series)
        {
            try
            {
                return series.IsOneHundredPercent;
            }
            catch (NotSupportedException)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// The arithmetic of a stack: where each value of a group stands.
    /// </summary>
    internal static class StackedValues
    {
        /// <summary>
        /// The top and the bottom of the value at <paramref name="position"/> of a stack whose
        /// values lie in <paramref name="values"/>, lowest first: it stands on the sum of those
        /// below it, missing (NaN) values counting as zero. In a one hundred percent stack the
        /// values are percentages of the sum of their sizes.
        /// </summary>
        public static Tuple<double, double> Accumulate(IList<double> values, int position, bool oneHundredPercent)
        {
            var total = oneHundredPercent ? values.Sum(v => Math.Abs(ValueOrZero(v))) : 0d;
            var bottom = 0d;
            for (int i = 0; i < position; i++)
            {
                bottom += ValueOrZero(Share(values[i], total));
            }
            return new Tuple<double, double>(bottom + Share(values[position], total), bottom);
        }

        private static double Share(double value, double total)
        {
            return total > 0d ? value / total * 100d : value;
        }

        private static double ValueOrZero(double value)
        {
            return double.IsNaN(value) ? 0d : value;
        }
    }

    /// <summary>
    /// A column series stacked on the others of its group; the groups at an X stand side by side,
    /// <see cref="Spacing"/> pixels apart.
    /// </summary>
    public interface IStackedColumnRenderableSeries : IStackedRenderableSeries, IBarRenderableSeries
    {
        double Spacing { get; }
    }

    /// <summary>
    /// The stacked column series of a surface, under the name the surface makes them by.
    /// </summary>
    internal class ColumnSeriesWrapper : StackedColumnsWrapper
    {
    }

    /// <summary>
    /// The stacked mountain series of a surface, under the name the surface makes them by.
    /// </summary>
    internal class StackedSeriesWrapper : StackedMountainsWrapper
    {
    }
}
