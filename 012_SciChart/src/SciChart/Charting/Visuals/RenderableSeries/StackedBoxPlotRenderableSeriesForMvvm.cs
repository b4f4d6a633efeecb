namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Stacked box plot series for view models; the theme supplies its default template by this
    /// type key.
    /// </summary>
    public class StackedBoxPlotRenderableSeriesForMvvm : StackedBoxPlotRenderableSeries
    {
        public StackedBoxPlotRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(StackedBoxPlotRenderableSeriesForMvvm));
        }
    }
}
