namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Non-uniform heatmap series for view models; the theme locates its default template by this
    /// exact type.
    /// </summary>
    public class FastNonUniformHeatmapRenderableSeriesForMvvm : FastNonUniformHeatmapRenderableSeries
    {
        public FastNonUniformHeatmapRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastNonUniformHeatmapRenderableSeriesForMvvm));
        }
    }
}
