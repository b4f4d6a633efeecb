namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Column series for view models; the default look comes from the theme by this type's key.
    /// </summary>
    public class FastColumnRenderableSeriesForMvvm : FastColumnRenderableSeries
    {
        public FastColumnRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastColumnRenderableSeriesForMvvm));
        }
    }
}
