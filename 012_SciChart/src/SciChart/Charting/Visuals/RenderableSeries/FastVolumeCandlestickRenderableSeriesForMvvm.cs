namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Volume candlestick series for view models; the theme resolves its default style through this
    /// exact type key.
    /// </summary>
    public class FastVolumeCandlestickRenderableSeriesForMvvm : FastVolumeCandlestickRenderableSeries
    {
        public FastVolumeCandlestickRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastVolumeCandlestickRenderableSeriesForMvvm));
        }
    }
}
