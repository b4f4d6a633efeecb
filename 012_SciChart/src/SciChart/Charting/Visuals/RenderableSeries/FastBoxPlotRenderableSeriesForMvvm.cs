namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Box plot series for view models; the default look comes from the theme by this type's key.
    /// </summary>
    public class FastBoxPlotRenderableSeriesForMvvm : FastBoxPlotRenderableSeries
    {
        public FastBoxPlotRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastBoxPlotRenderableSeriesForMvvm));
        }
    }
}
