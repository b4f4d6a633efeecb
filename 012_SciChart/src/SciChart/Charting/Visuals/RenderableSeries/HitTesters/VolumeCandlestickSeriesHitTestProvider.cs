/*
 * Hit-tests volume candlesticks. HitTest forces interpolate off and hands on to the base, which
 * calls HitTestInternal. The nearest point is found first, and HitTestSeriesWithBody then builds a
 * pixel rectangle around that candle's body, from the zero line to the close, joined with the high
 * and low and padded by half the stroke plus the radius. IsBodyHit tests the mouse against that
 * rectangle. When the result is outside the data bounds, IsVerticalHit is set from the distance
 * along the category axis. The body width comes from the last rendered candle width.
 */
using System;
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class VolumeCandlestickSeriesHitTestProvider : DefaultHitTestProvider<FastVolumeCandlestickRenderableSeries>
    {
        public VolumeCandlestickSeriesHitTestProvider(FastVolumeCandlestickRenderableSeries renderSeries)
            : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            var renderPassData = this.RenderableSeries.CurrentRenderPassData;

            // The nearest search gives the candle's category position and values, and the body
            // test then replaces its IsHit.
            var hitTestInfo = this.NearestHitResult(rawPoint, hitTestRadius, SearchMode.Nearest, false);
            hitTestInfo = this.HitTestSeriesWithBody(rawPoint, hitTestInfo, hitTestRadius);

            if (!hitTestInfo.IsWithinDataBounds)
            {
                // This holds a pixel distance: along X for a horizontal chart, along Y for a
                // vertical one.
                var isVerticalHit = !renderPassData.IsVerticalChart
                    ? Math.Abs(hitTestInfo.HitTestPoint.X - rawPoint.X)
                    : Math.Abs(hitTestInfo.HitTestPoint.Y - rawPoint.Y);

                // The limit is the body width divided by DataPointWidth and halved, e.g. a width
                // of 12 with DataPointWidth 0.8 gives 7.5 pixels.
                hitTestInfo.IsVerticalHit = isVerticalHit < this.GetSeriesBodyWidth(hitTestInfo) /
                                            this.RenderableSeries.DataPointWidth / 2;
            }

            return hitTestInfo;
        }

        protected HitTestInfo HitTestSeriesWithBody(Point rawPoint, HitTestInfo nearestHitPoint, double hitTestRadius)
        {
            var dataSeries = this.RenderableSeries.DataSeries;
            var renderPassData = this.RenderableSeries.CurrentRenderPassData;
            var yAxis = this.RenderableSeries.YAxis;
            var strokeThickness = this.RenderableSeries.StrokeThickness;

            // Without a data series or render pass data, the nearest result is returned unchanged.
            if (dataSeries == null)
            {
                return nearestHitPoint;
            }

            if (renderPassData == null)
            {
                return nearestHitPoint;
            }

            var isVertical = renderPassData.IsVerticalChart;
            // This is true when the close value is zero or positive, which makes the body rise
            // from the zero line; a negative close makes it hang below.
            var isOpenGreaterOrEqualClose = nearestHitPoint.CloseValue.ToDouble() >= 0;

            // build rects
            var yZero = yAxis.GetCurrentCoordinateCalculator().GetCoordinate(0);
            var yh = yAxis.GetCurrentCoordinateCalculator().GetCoordinate(nearestHitPoint.HighValue.ToDouble());
            var yl = yAxis.GetCurrentCoordinateCalculator().GetCoordinate(nearestHitPoint.LowValue.ToDouble());
            // For example, a zero line at pixel 200 and a close at pixel 150 give a height of 50.
            // With a positive close, ytop = 150 and ybottom = 200.
            var absHeight = Math.Abs(
                yAxis.GetCurrentCoordinateCalculator().GetCoordinate(nearestHitPoint.CloseValue.ToDouble()) - yZero);

            var ytop = isOpenGreaterOrEqualClose
                ? yZero - absHeight
                : yZero;
            var ybottom = ytop + absHeight;

            // Pixel Y grows downward, so the smaller value is the higher edge. The rectangle takes
            // in the high and low wherever they reach past the body.
            var yrectTop = yh < ytop ? yh : ytop;
            var yrectBottom = yl > ybottom ? yl : ybottom;

            // Add stroke thickness and hit test radius
            var halfBodyDeltaWithThicknessAndHitTestRadius = (strokeThickness * 0.5) + hitTestRadius;

            yrectTop = yrectTop - halfBodyDeltaWithThicknessAndHitTestRadius;
            yrectBottom = yrectBottom + halfBodyDeltaWithThicknessAndHitTestRadius;

            // The same padding is added across the body, so both axes get the stroke and radius
            // margin.
            var halfBodyWidth = (this.GetSeriesBodyWidth(nearestHitPoint) * 0.5) +
                                halfBodyDeltaWithThicknessAndHitTestRadius;

            var xyCoord = isVertical
                ? nearestHitPoint.HitTestPoint.Y
                : nearestHitPoint.HitTestPoint.X;

            var topLeft = new Point(xyCoord - halfBodyWidth, yrectTop);
            var bottomRight = new Point(xyCoord + halfBodyWidth, yrectBottom);
            // SwapPointXY exchanges X and Y for vertical charts, so the rectangle ends up in
            // screen orientation.
            var bodyRect = new Rect(
                PathGeometryHelper.SwapPointXY(topLeft, isVertical),
                PathGeometryHelper.SwapPointXY(bottomRight, isVertical));

            nearestHitPoint.IsHit = this.IsBodyHit(rawPoint, bodyRect, nearestHitPoint);

            return nearestHitPoint;
        }

        public override HitTestInfo HitTest(Point rawPoint, double hitTestRadius, bool interpolate = false)
        {
            return base.HitTest(rawPoint, hitTestRadius, false);
        }

        /// <summary>
        /// The width comes from the series' last rendered candle, not from the hit point.
        /// </summary>
        protected override double GetSeriesBodyWidth(HitTestInfo nearestHitPoint)
        {
            return this.RenderableSeries.LastCandleWidth;
        }
    }
}
