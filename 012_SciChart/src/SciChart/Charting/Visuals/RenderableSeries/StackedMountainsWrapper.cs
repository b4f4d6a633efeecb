using System;
using System.Linq;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Stacks the mountain series of a surface: each is drawn from the top of the series below it
    /// in its group (or from zero) up to its own accumulated values.
    /// </summary>
    internal class StackedMountainsWrapper : StackedSeriesRendererBase<IStackedMountainRenderableSeries>, IStackedMountainsWrapper
    {
        /// <summary>
        /// The tops and the bottoms of the series at the points drawn in this frame.
        /// </summary>
        public Tuple<IPointSeries, IPointSeries> GetTopAndBottomPointSeries(IStackedMountainRenderableSeries series)
        {
            var points = series.CurrentRenderPassData.PointSeries;
            var count = points.Count;
            var tops = new Point2DSeries(count) { OriginalXType = points.OriginalXType, OriginalYType = points.OriginalYType };
            var bottoms = new Point2DSeries(count) { OriginalXType = points.OriginalXType, OriginalYType = points.OriginalYType };
            tops.Count = count;
            bottoms.Count = count;
            for (int i = 0; i < count; i++)
            {
                var topAndBottom = AccumulateYValueAtX(series, i, true);
                tops.XValues[i] = bottoms.XValues[i] = points.XValues[i];
                tops.Indexes[i] = bottoms.Indexes[i] = points.Indexes[i];
                tops.YValues[i] = topAndBottom.Item1;
                bottoms.YValues[i] = topAndBottom.Item2;
            }
            return new Tuple<IPointSeries, IPointSeries>(tops, bottoms);
        }

        /// <summary>
        /// The line along the tops, and the outline of the area: the tops forwards, then the
        /// bottoms backwards.
        /// </summary>
        public Tuple<IPointSeries, IPointSeries> GetLineAndAreaPointSeries(IStackedMountainRenderableSeries series)
        {
            var topsAndBottoms = GetTopAndBottomPointSeries(series);
            var tops = topsAndBottoms.Item1;
            var bottoms = topsAndBottoms.Item2;
            var count = tops.Count;
            var area = new Point2DSeries(count * 2) { OriginalXType = tops.OriginalXType, OriginalYType = tops.OriginalYType };
            area.Count = count * 2;
            for (int i = 0; i < count; i++)
            {
                var back = count * 2 - i - 1;
                area.XValues[i] = area.XValues[back] = tops.XValues[i];
                area.Indexes[i] = area.Indexes[back] = tops.Indexes[i];
                area.YValues[i] = tops.YValues[i];
                area.YValues[back] = bottoms.YValues[i];
            }
            return new Tuple<IPointSeries, IPointSeries>(tops, area);
        }

        /// <summary>
        /// Whether the bottom of the series is the digital line of the series below it.
        /// </summary>
        public bool StackedAlsoY0(string stackedSeriesId)
        {
            var series = stackedSeriesList.FirstOrDefault(s => s.StackedSeriesId == stackedSeriesId);
            if (series == null)
            {
                return false;
            }
            var below = stackedSeriesList.TakeWhile(s => !ReferenceEquals(s, series)).LastOrDefault(s => s.IsVisible && s.StackedGroupId == series.StackedGroupId);
            return below != null && below.IsDigitalLine;
        }

        /// <summary>
        /// Whether the data value lies in the band of the series at the hit point.
        /// </summary>
        public bool IsHitTest(HitTestInfo nearestHitResult, Tuple<IComparable, IComparable> hitDataValue, IStackedMountainRenderableSeries series)
        {
            if (nearestHitResult.IsEmpty() || hitDataValue?.Item2 == null)
            {
                return false;
            }

            var topAndBottom = AccumulateYValueAtX(series, nearestHitResult.DataSeriesIndex);
            var y = hitDataValue.Item2.ToDouble();
            return y <= Math.Max(topAndBottom.Item1, topAndBottom.Item2) && y >= Math.Min(topAndBottom.Item1, topAndBottom.Item2);
        }
    }
}
