/*
 * Hit-tests two chart series kinds by handing off to the shared default provider with adjusted
 * radii. Scatter hits widen the radius by the point-marker size and never interpolate between
 * points. Stacked box-plot hits return an empty result when the series is hidden or has no render
 * data or values. Otherwise they find the nearest point, convert the points into the render pass's
 * transformation space, and test them against the box body. The body's centre, width and vertical
 * bounds come from the overrides below.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    using System;
    using System.Linq;
    using System.Windows;

    using SciChart.Charting.Common.Extensions;
    using SciChart.Charting.Numerics.CoordinateCalculators;
    using SciChart.Charting.Visuals.PointMarkers;
    using SciChart.Core.Extensions;

    public class ScatterSeriesHitTestProvider : DefaultHitTestProvider<XyScatterRenderableSeries>
    {
        public ScatterSeriesHitTestProvider(XyScatterRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        /// <summary>
        /// The caller supplies no radius, so the default hit-test radius is always forwarded.
        /// </summary>
        public override HitTestInfo HitTest(Point rawPoint, bool interpolate = false)
        {
            return base.HitTest(rawPoint, DefaultHitTestRadius, interpolate);
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            // The interpolate flag is dropped in favour of false, so a scatter hit snaps to the
            // nearest data point rather than a position between points.
            return base.HitTestInternal(rawPoint, GetHitTestRadiusConsideringPointMarkerSize(hitTestRadius), false);
        }
    }

    public class StackedBoxPlotSeriesHitTestProvider : DefaultHitTestProvider<StackedBoxPlotRenderableSeries>
    {
        public StackedBoxPlotSeriesHitTestProvider(StackedBoxPlotRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        public override HitTestInfo HitTest(Point rawPoint, double hitTestRadius, bool interpolate = false)
        {
            const double rawPointRadiusInPx = 1.5;
            // Any radius the caller passes is discarded; box-plot hits always use this fixed 1.5
            // px radius.
            hitTestRadius = rawPointRadiusInPx;

            if (!RenderableSeries.IsVisible)
            {
                return HitTestInfo.Empty;
            }

            var renderPassData = RenderableSeries.CurrentRenderPassData;
            if (renderPassData?.TransformationStrategy == null || renderPassData.PointSeries == null || RenderableSeries.DataSeries == null || !RenderableSeries.DataSeries.HasValues)
            {
                return HitTestInfo.Empty;
            }

            var result = base.HitTest(rawPoint, hitTestRadius, interpolate);
            // When interpolating, the result counts as within data bounds whatever the base test
            // decided.
            result.IsWithinDataBounds = interpolate || result.IsWithinDataBounds;

            var strategy = RenderableSeries.CurrentRenderPassData.TransformationStrategy;
            // The body test needs the mouse point and both hit points in the same transformed
            // space; only the two hit points are reversed afterwards, because they are returned.
            rawPoint = strategy.Transform(rawPoint);
            result.HitTestPoint = strategy.Transform(result.HitTestPoint);
            result.Y1HitTestPoint = strategy.Transform(result.Y1HitTestPoint);

            result = HitTestSeriesWithBody(rawPoint, result, hitTestRadius);

            result.HitTestPoint = strategy.ReverseTransform(result.HitTestPoint);
            result.Y1HitTestPoint = strategy.ReverseTransform(result.Y1HitTestPoint);

            return result;
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            if (!RenderableSeries.IsVisible)
            {
                return HitTestInfo.Empty;
            }

            var wrapper = RenderableSeries.Wrapper;
            var searchRadius = GetHitTestRadiusConsideringPointMarkerSize(hitTestRadius);
            if (wrapper != null)
            {
                if(RenderableSeries.CurrentRenderPassData != null)
                {
                    int groupOffset;
                    // The group count at X index 0 stands for every X, so all groups are assumed
                    // to hold the same number of boxes.
                    var count = wrapper.CalculateGroupCountAtX(RenderableSeries, 0, out groupOffset);
                    if (count > 0)
                    {
                        double offset;
                        var colWidth = wrapper.CalculateColumnWidth(RenderableSeries, out offset);
                        // The whole group spans every column plus the gaps between them, e.g. 3
                        // columns of 10 px with 2 px gaps give 3*10 + 2*2 = 34 px. The search
                        // radius is then at least 17 px, so a click anywhere over the group finds
                        // a point.
                        var totalWidth = count * colWidth + (count - 1) * offset;
                        searchRadius = Math.Max(searchRadius, totalWidth / 2.0);
                    }
                }
            }

            var result = NearestHitResult(rawPoint, searchRadius, SearchMode.Nearest, false);

            // With a wrapper, the result is adjusted so it matches this series' box within the
            // stacked group.
            return wrapper == null ? result : wrapper.ShiftHitTestInfo(rawPoint, result, hitTestRadius, RenderableSeries);
        }

        protected override double GetSeriesBodyCenter(HitTestInfo nearestHitPoint)
        {
            var wrapper = RenderableSeries.Wrapper;
            if (wrapper == null)
            {
                return base.GetSeriesBodyCenter(nearestHitPoint);
            }
            double offset;
            // A negative computed width is clamped to zero before the shifted centre is
            // calculated.
            var width = Math.Max(wrapper.CalculateColumnWidth(RenderableSeries, out offset), 0);

            return wrapper.CalculateShiftedColumnCenter(RenderableSeries, nearestHitPoint.XValue.ToDouble(), width, offset);
        }

        protected override double GetSeriesBodyWidth(HitTestInfo nearestHitPoint)
        {
            var wrapper = RenderableSeries.Wrapper;
            if (wrapper == null)
            {
                // Without a wrapper there is no column layout, so the width of the last drawn bar
                // is used.
                return RenderableSeries.LastBarWidth;
            }
            double offset;
            return wrapper.CalculateColumnWidth(RenderableSeries, out offset);
        }

        protected override double GetSeriesBodyLowerDataBound(HitTestInfo nearestHitPoint)
        {
            // The box body spans vertically from the point's Minimum to its Maximum value.
            return nearestHitPoint.Minimum.ToDouble();
        }

        protected override double GetSeriesBodyUpperDataBound(HitTestInfo nearestHitPoint)
        {
            return nearestHitPoint.Maximum.ToDouble();
        }
    }
}
