namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Impulse series for view models; the theme supplies the default style keyed on this type.
    /// </summary>
    public class FastImpulseRenderableSeriesForMvvm : FastImpulseRenderableSeries
    {
        public FastImpulseRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastImpulseRenderableSeriesForMvvm));
        }
    }
}
