/*
 * Hit-tests OHLC bars. First it finds the nearest data point without interpolation. It then tests
 * that point against a body that runs from the bar's Low to its High value and whose width is the
 * series' LastOhlcWidth. A hit within data bounds is also marked as a vertical hit when the mouse
 * lies close enough to the hit point along X, or along Y on a vertical chart.
 */
using System;
using SciChart.Core.Extensions;
using SciChart.Charting.Common.Extensions;
using SciChart.Data.Model;
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class OhlcSeriesHitTestProvider : DefaultHitTestProvider<FastOhlcRenderableSeries>
    {
        public OhlcSeriesHitTestProvider(FastOhlcRenderableSeries renderSeries)
                : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            // Interpolation is always switched off here, so the nearest point is a real data point
            // whatever the caller asked for.
            HitTestInfo nearestPoint = base.HitTestInternal(rawPoint, hitTestRadius, false);

            HitTestInfo hitTestInfo = HitTestSeriesWithBody(rawPoint, nearestPoint, hitTestRadius);
            if (hitTestInfo.IsWithinDataBounds)
            {
                // If hit has occurred determines whether the hit was exactly on body.
                double distanceFromPoint = RenderableSeries.CurrentRenderPassData.IsVerticalChart
                    ? Math.Abs(hitTestInfo.HitTestPoint.Y - rawPoint.Y)
                    : Math.Abs(hitTestInfo.HitTestPoint.X - rawPoint.X);
                // Example: with a body width of 10 and a DataPointWidth of 0.5, the threshold is
                // 10 / 0.5 / 2 = 10. A distance of 9 sets IsVerticalHit, while a distance of 10
                // does not.
                hitTestInfo.IsVerticalHit = distanceFromPoint < GetSeriesBodyWidth(hitTestInfo) / RenderableSeries.DataPointWidth / 2;
            }

            return hitTestInfo;
        }

        protected override double GetSeriesBodyWidth(HitTestInfo nearestHitPoint)
        {
            return RenderableSeries.LastOhlcWidth;
        }

        protected override double GetSeriesBodyLowerDataBound(HitTestInfo nearestHitPoint)
        {
            return nearestHitPoint.LowValue.ToDouble();
        }

        protected override double GetSeriesBodyUpperDataBound(HitTestInfo nearestHitPoint)
        {
            return nearestHitPoint.HighValue.ToDouble();
        }
    }
}
