namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Band series for view models; the default template is found through the type-based style key.
    /// </summary>
    public class FastBandRenderableSeriesForMvvm : FastBandRenderableSeries
    {
        public FastBandRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastBandRenderableSeriesForMvvm));
        }
    }
}
