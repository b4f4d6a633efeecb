namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Subclass that exists only so the theme can supply a default style keyed on this exact type,
    /// letting view models create the series without setting a style by hand.
    /// </summary>
    public class FastLineRenderableSeriesForMvvm : FastLineRenderableSeries
    {
        public FastLineRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastLineRenderableSeriesForMvvm));
        }
    }
}
