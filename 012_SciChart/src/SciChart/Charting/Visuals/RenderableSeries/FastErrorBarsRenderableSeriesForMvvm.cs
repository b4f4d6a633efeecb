namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Error bars series for view models; the default look comes from the theme style keyed on this
    /// type.
    /// </summary>
    public class FastErrorBarsRenderableSeriesForMvvm : FastErrorBarsRenderableSeries
    {
        public FastErrorBarsRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastErrorBarsRenderableSeriesForMvvm));
        }
    }
}
