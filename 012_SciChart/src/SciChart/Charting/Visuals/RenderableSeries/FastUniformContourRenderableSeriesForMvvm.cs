namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Uniform contour series for view models; the default look is located in the theme by this
    /// type key.
    /// </summary>
    public class FastUniformContourRenderableSeriesForMvvm : FastUniformContourRenderableSeries
    {
        public FastUniformContourRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastUniformContourRenderableSeriesForMvvm));
        }
    }
}
