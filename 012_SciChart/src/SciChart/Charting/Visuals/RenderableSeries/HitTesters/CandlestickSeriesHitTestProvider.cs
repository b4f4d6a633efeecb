/*
 * Hit-tests candlestick series. It first runs the default nearest-point test without
 * interpolation, then the body test, which treats each candle's low and high values as its data
 * bounds and the last drawn candle width as its body width. When the point lies outside those data
 * bounds, it still flags a vertical hit if the pointer is close enough to the candle's centre
 * along the X direction, or along the Y direction on vertical charts.
 */
using System;
using SciChart.Core.Extensions;
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class CandlestickSeriesHitTestProvider : DefaultHitTestProvider<FastCandlestickRenderableSeries>
    {
        public CandlestickSeriesHitTestProvider(FastCandlestickRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            // Interpolation is forced off, so the hit snaps to an actual candle rather than to a
            // point between candles.
            var hitTest = base.HitTestInternal(rawPoint, hitTestRadius, false);
            hitTest = HitTestSeriesWithBody(rawPoint, hitTest, hitTestRadius);
            var isWithinDataBounds = hitTest.IsWithinDataBounds;

            if (!isWithinDataBounds)
            {
                // The width comes from LastCandleWidth, so every candle is judged against the most
                // recent candle width.
                var seriesBodyWidth = GetSeriesBodyWidth(hitTest);

                //verify that the rawpoint (mouse position or point to hittest) is within the bounds of the candle.
                var isVerticalHit = this.RenderableSeries.CurrentRenderPassData.IsVerticalChart
                    ? Math.Abs(hitTest.HitTestPoint.Y - rawPoint.Y) < seriesBodyWidth / this.RenderableSeries.DataPointWidth / 2
                    : Math.Abs(hitTest.HitTestPoint.X - rawPoint.X) < seriesBodyWidth / this.RenderableSeries.DataPointWidth / 2;

                // The threshold is half the body width divided by DataPointWidth; for example, a
                // width of 10 and a DataPointWidth of 0.5 give 10 pixels. Inside the data bounds,
                // IsVerticalHit keeps whatever value the body test set.
                hitTest.IsVerticalHit = isVerticalHit;
            }

            return hitTest;
        }

        protected override double GetSeriesBodyWidth(HitTestInfo nearestHitPoint)
        {
            return RenderableSeries.LastCandleWidth;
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
