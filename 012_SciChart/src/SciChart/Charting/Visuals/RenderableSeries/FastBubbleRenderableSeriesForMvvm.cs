namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Bubble series for view models; the theme locates its default style by this exact type.
    /// </summary>
    public class FastBubbleRenderableSeriesForMvvm : FastBubbleRenderableSeries
    {
        public FastBubbleRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(FastBubbleRenderableSeriesForMvvm));
        }
    }
}
