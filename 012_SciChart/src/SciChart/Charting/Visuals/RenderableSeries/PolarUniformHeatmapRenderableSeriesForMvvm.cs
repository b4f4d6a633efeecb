namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Polar uniform heatmap series for view models; the default look is resolved from the theme
    /// through this type key.
    /// </summary>
    public class PolarUniformHeatmapRenderableSeriesForMvvm : PolarUniformHeatmapRenderableSeries
    {
        public PolarUniformHeatmapRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(PolarUniformHeatmapRenderableSeriesForMvvm));
        }
    }
}
