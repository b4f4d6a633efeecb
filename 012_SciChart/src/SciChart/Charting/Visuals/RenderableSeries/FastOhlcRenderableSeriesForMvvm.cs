namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// OHLC series for view models; the theme supplies its default style keyed on this type.
    /// </summary>
    public class FastOhlcRenderableSeriesForMvvm : FastOhlcRenderableSeries
    {
        public FastOhlcRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastOhlcRenderableSeriesForMvvm));
        }
    }
}
