namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Stacked mountain series for view models; the theme resolves its default style by this exact
    /// type.
    /// </summary>
    public class StackedMountainRenderableSeriesForMvvm : StackedMountainRenderableSeries
    {
        public StackedMountainRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(StackedMountainRenderableSeriesForMvvm));
        }
    }
}
