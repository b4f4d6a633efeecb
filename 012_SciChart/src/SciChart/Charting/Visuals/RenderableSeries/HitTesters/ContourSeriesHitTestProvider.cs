/*
 * Hit-tests uniform contour series backed by array heatmap data; any other data series yields
 * Empty. The pointer's pixel position is converted to data X and Y, and the heatmap builds the hit
 * info for that location. The Z value is then snapped to a contour level: it is clamped into the
 * computed Z range and rounded up to the next whole step from ZMin.
 */
using System;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries;
using SciChart.Core;
using SciChart.Core.Extensions;
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class ContourSeriesHitTestProvider : DefaultHitTestProvider<FastUniformContourRenderableSeries>
    {
        public ContourSeriesHitTestProvider(FastUniformContourRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            var hitTestInfo = HitTestInfo.Empty;
            var heatmapDataSeries = RenderableSeries.DataSeries as IArrayHeatmapDataSeries;
            if (heatmapDataSeries != null)
            {
                var xValue = RenderableSeries.CurrentRenderPassData.XCoordinateCalculator.GetDataValue(rawPoint.X);
                var yValue = RenderableSeries.CurrentRenderPassData.YCoordinateCalculator.GetDataValue(rawPoint.Y);
                hitTestInfo = heatmapDataSeries.ToHitTestInfo(xValue, yValue);
                // The hit point is set to the raw pointer position rather than the centre of a
                // cell.
                hitTestInfo.HitTestPoint = rawPoint;

                var contourInfo = ContourStepExtensions.ComputeContourRange(RenderableSeries);
                var zMin = Math.Min(Math.Max(hitTestInfo.ZValue.ToDouble(), contourInfo.ZMin), contourInfo.ZMax); // clamp
                var zDelta = Math.Min(contourInfo.MaxZStep, contourInfo.ZMax - contourInfo.ZMin); // uniform distributed step
                // For example, with ZMin 0, ZMax 100, MaxZStep 10 and Z 23: (23 − 0) / 10 = 2.3,
                // the ceiling gives 3, and the reported Z is 30. A Z below ZMin is clamped first,
                // gives index 0, and so reports ZMin.
                var index = (int)Math.Ceiling((zMin - contourInfo.ZMin) / zDelta);
                hitTestInfo.ZValue = contourInfo.ZMin + index * zDelta;
            }
            return hitTestInfo;
        }
    }
}
