namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Stacked column series for view models; the theme supplies its default style through this
    /// type key.
    /// </summary>
    public class StackedColumnRenderableSeriesForMvvm : StackedColumnRenderableSeries
    {
        public StackedColumnRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(StackedColumnRenderableSeriesForMvvm));
        }
    }
}
