namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Candlestick series for view models; the default template is resolved from the theme by this
    /// type.
    /// </summary>
    public class FastCandlestickRenderableSeriesForMvvm : FastCandlestickRenderableSeries
    {
        public FastCandlestickRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastCandlestickRenderableSeriesForMvvm));
        }
    }
}
