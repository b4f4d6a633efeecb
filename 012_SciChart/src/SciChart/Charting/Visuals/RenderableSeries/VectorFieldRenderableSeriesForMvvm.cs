namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Vector field series for view models; the default style is resolved from the theme by this
    /// type.
    /// </summary>
    public class VectorFieldRenderableSeriesForMvvm : VectorFieldRenderableSeries
    {
        public VectorFieldRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(VectorFieldRenderableSeriesForMvvm));
        }
    }
}
