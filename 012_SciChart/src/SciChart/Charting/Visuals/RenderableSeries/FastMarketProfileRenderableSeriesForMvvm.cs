namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Market profile series for view models; the default template comes from the theme by this
    /// type key.
    /// </summary>
    public class FastMarketProfileRenderableSeriesForMvvm : FastMarketProfileRenderableSeries
    {
        public FastMarketProfileRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastMarketProfileRenderableSeriesForMvvm));
        }
    }
}
