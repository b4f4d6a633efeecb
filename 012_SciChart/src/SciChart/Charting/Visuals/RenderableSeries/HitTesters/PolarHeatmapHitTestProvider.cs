/*
 * Hit-tests a uniform heatmap drawn on a polar chart by turning the mouse point into data values
 * and asking the heatmap data series for the matching cell. The point is first passed through
 * PolarGeometry.OffsetAngle with the polar X axis rotation angle. The X and Y axes then map the
 * resulting coordinates to data values.
 */
using System.Windows;

using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries;
using SciChart.Charting.Visuals.Axes;

using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class PolarHeatmapHitTestProvider : DefaultHitTestProvider<PolarUniformHeatmapRenderableSeries>
    {
        public PolarHeatmapHitTestProvider(PolarUniformHeatmapRenderableSeries renderSeries)
                : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            var parentSeries = RenderableSeries.DataSeries as IArrayHeatmapDataSeries;
            var xAxis = RenderableSeries.XAxis;
            var result = HitTestInfo.Empty;
            // Returns an empty result unless the data is an IArrayHeatmapDataSeries and the X axis
            // is a PolarXAxis.
            if (parentSeries != null)
            {
                var axis = xAxis as PolarXAxis;
                if (axis != null)
                {
                    var rotationAngle = axis.RotationAngle;
                    var newHitTestPoint = PolarGeometry.OffsetAngle(rawPoint, rotationAngle, true);

                    var valueX = RenderableSeries.XAxis.GetDataValue(newHitTestPoint.X);
                    var valueY = RenderableSeries.YAxis.GetDataValue(newHitTestPoint.Y);
                    result = parentSeries.ToHitTestInfo(valueX, valueY);
                    // The returned hit point is the caller's original mouse point, not the
                    // angle-offset point used for the lookup.
                    result.HitTestPoint = rawPoint;
                }
            }

            return result;
        }
    }
}
