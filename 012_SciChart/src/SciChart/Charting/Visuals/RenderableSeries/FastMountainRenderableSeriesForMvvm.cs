namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Mountain series for view models; the default template is located through the style keyed on
    /// this type.
    /// </summary>
    public class FastMountainRenderableSeriesForMvvm : FastMountainRenderableSeries
    {
        public FastMountainRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastMountainRenderableSeriesForMvvm));
        }
    }
}
