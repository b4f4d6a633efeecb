using System;
using System.Windows;
using SciChart.Core.Extensions;
using SciChart.Drawing.Utility;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    /// <summary>
    /// Hit tests a band series: the Y line as a line series is, the Y1 point beside it, and the
    /// band between the two lines as a hit too.
    /// </summary>
    public class BandSeriesHitTestProvider : DefaultHitTestProvider<FastBandRenderableSeries>
    {
        public BandSeriesHitTestProvider(FastBandRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            var hitTestInfo = base.HitTestInternal(rawPoint, hitTestRadius, interpolate);
            if (hitTestInfo.IsEmpty() || hitTestInfo.Y1Value == null)
            {
                return hitTestInfo;
            }

            var x = hitTestInfo.XValue.ToDouble();
            var y = GetCoordinateForDataPoint(x, hitTestInfo.YValue.ToDouble());
            var y1 = GetCoordinateForDataPoint(x, hitTestInfo.Y1Value.ToDouble());
            hitTestInfo.Y1HitTestPoint = y1;

            // Across the values the band is between its two points.
            var isVertical = RenderableSeries.CurrentRenderPassData.IsVerticalChart;
            var mouse = isVertical ? rawPoint.X : rawPoint.Y;
            var top = isVertical ? y.X : y.Y;
            var bottom = isVertical ? y1.X : y1.Y;
            var isInBand = mouse >= Math.Min(top, bottom) && mouse <= Math.Max(top, bottom) && hitTestInfo.IsWithinDataBounds;

            hitTestInfo.IsHit = hitTestInfo.IsHit || isInBand || PointUtil.Distance(y1, rawPoint) < hitTestRadius;
            return hitTestInfo;
        }
    }
}
