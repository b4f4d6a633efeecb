namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Stripe series for view models; the default style comes from the theme keyed on this type.
    /// </summary>
    public class FastStripeRenderableSeriesForMvvm : FastStripeRenderableSeries
    {
        public FastStripeRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastStripeRenderableSeriesForMvvm));
        }
    }
}
