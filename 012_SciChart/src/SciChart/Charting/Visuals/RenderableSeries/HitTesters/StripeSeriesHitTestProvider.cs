/*
 * Finds the stripe under the pointer by walking the data points from last to first. The first
 * point whose X to X1 span, widened by the radius, holds the pointer is returned. Points are
 * swapped for vertical charts, so X always runs along the X axis. A missing Y or Y1 falls back to
 * the axis's visible minimum or maximum. IsHit, IsVerticalHit and IsWithinDataBounds all come from
 * the same Y test. Empty is returned when no span matches.
 */
using System;
using System.Windows;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    /// <summary>
    /// Hit tests a stripe series: the stripe whose X to X1 range holds the point is hit, its
    /// corners the hit points. A stripe with no Y range spans the whole height.
    /// </summary>
    public class StripeSeriesHitTestProvider : DefaultHitTestProvider<FastStripeRenderableSeries>
    {
        public StripeSeriesHitTestProvider(FastStripeRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            var dataSeries = RenderableSeries.DataSeries;
            var passData = RenderableSeries.CurrentRenderPassData;
            var isVertical = passData.IsVerticalChart;
            // After the swap, mouse.X lies along the X axis and mouse.Y across it, in both
            // orientations.
            var mouse = PathGeometryHelper.SwapPointXY(rawPoint, isVertical);
            var xCalculator = passData.XCoordinateCalculator;
            var yCalculator = passData.YCoordinateCalculator;

            // Walking backwards lets later points win where stripes overlap.
            for (int i = dataSeries.Count - 1; i >= 0; i--)
            {
                var info = dataSeries.ToHitTestInfo(i);
                var x = xCalculator.GetCoordinate(info.XValue.ToDouble());
                var x1 = xCalculator.GetCoordinate(info.X1Value.ToDouble());
                // For example, with x = 100, x1 = 140 and a radius of 5, any mouse.X from 95 to
                // 145 passes.
                if (mouse.X < Math.Min(x, x1) - hitTestRadius || mouse.X > Math.Max(x, x1) + hitTestRadius)
                {
                    continue;
                }

                // The Y fallbacks make an undefined bound stretch to the edge of the visible Y
                // range.
                var y = YCoordinate(yCalculator, info.YValue, yCalculator.VisibleMin);
                var y1 = YCoordinate(yCalculator, info.Y1Value, yCalculator.VisibleMax);
                info.HitTestPoint = PathGeometryHelper.SwapPointXY(new Point(x, y), isVertical);
                info.Y1HitTestPoint = PathGeometryHelper.SwapPointXY(new Point(x1, y1), isVertical);
                // A stripe that matches in X but misses in Y is still returned, with all three
                // flags false. Stripes before it are not tried.
                info.IsHit = info.IsVerticalHit = info.IsWithinDataBounds =
                    mouse.Y >= Math.Min(y, y1) - hitTestRadius && mouse.Y <= Math.Max(y, y1) + hitTestRadius;
                return info;
            }

            return HitTestInfo.Empty;
        }

        private static double YCoordinate(Numerics.CoordinateCalculators.ICoordinateCalculator<double> yCalculator, IComparable value, double whenUndefined)
        {
            // Null becomes NaN, so null and NaN both take the fallback.
            var y = value == null ? double.NaN : value.ToDouble();
            return yCalculator.GetCoordinate(double.IsNaN(y) ? whenUndefined : y);
        }
    }
}
