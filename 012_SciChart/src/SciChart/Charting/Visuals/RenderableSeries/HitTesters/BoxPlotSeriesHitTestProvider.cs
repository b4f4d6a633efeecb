/*
 * Finds the box plot point nearest the pointer, then decides the hit by that point's body. HitTest
 * returns Empty when the series is hidden, has no transformation strategy, or has no data values.
 * Otherwise it takes the base result and moves the pointer and both hit points through the
 * strategy for the body test. Afterwards it maps the two hit points back. The remaining overrides
 * choose the search radius and give the body's width and its lower and upper data bounds.
 */
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    /// <summary>
    /// Hit tests a box plot by its body: the box and whiskers from the minimum to the maximum, as
    /// wide as the bars last drawn.
    /// </summary>
    public class BoxPlotSeriesHitTestProvider : DefaultHitTestProvider<BaseBoxPlotRenderableSeries>
    {
        public BoxPlotSeriesHitTestProvider(BaseBoxPlotRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        public override HitTestInfo HitTest(Point rawPoint, double hitTestRadius, bool interpolate = false)
        {
            var strategy = RenderableSeries.CurrentRenderPassData?.TransformationStrategy;
            // These guards come first because the strategy is needed for both transforms below,
            // and a hidden or empty series has nothing to hit.
            if (!RenderableSeries.IsVisible || strategy == null || RenderableSeries.DataSeries == null || !RenderableSeries.DataSeries.HasValues)
            {
                return HitTestInfo.Empty;
            }

            // An empty base result has no point to build a body around, so it is returned
            // unchanged.
            var result = base.HitTest(rawPoint, hitTestRadius, interpolate);
            if (result.IsEmpty())
            {
                return result;
            }

            // The body test runs where the hit points are, and they go back after it.
            rawPoint = strategy.Transform(rawPoint);
            // Only the hit points are mapped back after the body test. The pointer's transformed
            // value is dropped along with the local.
            result.HitTestPoint = strategy.Transform(result.HitTestPoint);
            result.Y1HitTestPoint = strategy.Transform(result.Y1HitTestPoint);
            result = HitTestSeriesWithBody(rawPoint, result, hitTestRadius);
            result.HitTestPoint = strategy.ReverseTransform(result.HitTestPoint);
            result.Y1HitTestPoint = strategy.ReverseTransform(result.Y1HitTestPoint);
            return result;
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            // The radius is first widened by the point marker size, so a pointer on a large marker
            // still finds the point.
            return NearestHitResult(rawPoint, GetHitTestRadiusConsideringPointMarkerSize(hitTestRadius), SearchMode.Nearest, false);
        }

        protected override double GetSeriesBodyWidth(HitTestInfo nearestHitPoint)
        {
            return RenderableSeries.LastBarWidth;
        }

        protected override double GetSeriesBodyLowerDataBound(HitTestInfo nearestHitPoint)
        {
            // Using the whisker minimum and maximum lets the body reach from whisker end to
            // whisker end, not only across the box.
            return nearestHitPoint.Minimum.ToDouble();
        }

        protected override double GetSeriesBodyUpperDataBound(HitTestInfo nearestHitPoint)
        {
            return nearestHitPoint.Maximum.ToDouble();
        }
    }
}
