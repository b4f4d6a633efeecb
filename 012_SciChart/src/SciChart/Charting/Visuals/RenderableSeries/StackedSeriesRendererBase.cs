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
        protected readonly List<T> ahp = new List<T>();

        /// <summary>
        /// How many series have asked to be drawn in this frame.
        /// </summary>
        protected int ahr;

        public int StackedSeriesCount
        {
            get { return ahp.Count; }
        }

        public void AddSeries(T series)
        {
            if (!ahp.Contains(series))
            {
                ahp.Add(series);
            }
        }

        public void RemoveSeries(T series)
        {
            ahp.Remove(series);
        }

        public virtual void DrawStackedSeries(IRenderContext2D renderContext)
        {
            var visibleSeries = ahp.Where(s => s.IsVisible).ToList();
            ahr++;
            if (ahr < visibleSeries.Count)
            {
                return;
            }
            ahr = 0;

            foreach (var series in visibleSeries.Where(s => s.CurrentRenderPassData?.PointSeries != null))
            {
                var passData = series.CurrentRenderPassData;
                series.DrawingProviders.ForEachDo(provider =>
                {
                    provider.OnBeginRenderPass(renderContext);
                    provider.OnDraw(renderContext, passData);
                });
            }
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
        /// index, stacked on the visible series of its group added before it.
        /// </summary>
        public virtual Tuple<double, double> AccumulateYValueAtX(T series, int index, bool useResampledData = false)
        {
            var bottom = 0d;
            foreach (var other in ahp.Where(s => s.IsVisible && s.StackedGroupId == series.StackedGroupId))
            {
                var y = YValueAt(other, index);
                if (ReferenceEquals(other, series))
                {
                    return new Tuple<double, double>(bottom + y, bottom);
                }
                bottom += double.IsNaN(y) ? 0d : y;
            }
            return new Tuple<double, double>(double.NaN, double.NaN);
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

        private static double YValueAt(T series, int index)
        {
            var dataSeries = series.DataSeries;
            if (dataSeries == null || index < 0 || index >= dataSeries.Count)
            {
                return double.NaN;
            }
            return ((IComparable)dataSeries.YValues[index]).ToDouble();
        }
    }

    /// <summary>
    /// A column series stacked on the others of its group.
    /// </summary>
    public interface IStackedColumnRenderableSeries : IStackedRenderableSeries
    {
    }

    /// <summary>
    /// The stacked column series of a surface.
    /// </summary>
    internal class ColumnSeriesWrapper : StackedSeriesRendererBase<IStackedColumnRenderableSeries>
    {
    }

    /// <summary>
    /// The stacked mountain series of a surface.
    /// </summary>
    internal class StackedSeriesWrapper : StackedSeriesRendererBase<IStackedMountainRenderableSeries>
    {
    }
}
