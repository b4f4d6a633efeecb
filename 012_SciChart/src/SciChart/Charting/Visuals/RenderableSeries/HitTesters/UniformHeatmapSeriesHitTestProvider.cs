using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class UniformHeatmapSeriesHitTestProvider : DefaultHitTestProvider<FastUniformHeatmapRenderableSeries>
    {
        public UniformHeatmapSeriesHitTestProvider(FastUniformHeatmapRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        /// <summary>
        /// Heatmap cells cover their whole area, so a raw, non-interpolated hit test already lands
        /// inside the right cell.
        /// </summary>
        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            // raw hittest will find the required cell index because the hittest point is just in its bounds
            return base.HitTestInternal(rawPoint, hitTestRadius, interpolate: false);
        }
    }
}
