namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Histogram bar series for view models; the theme supplies its default style keyed on this
    /// exact type.
    /// </summary>
    public class FastHistoBarRenderableSeriesForMvvm : FastHistoBarRenderableSeries
    {
        public FastHistoBarRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastHistoBarRenderableSeriesForMvvm));
        }
    }

}
