namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines a data-point width provider which is passed to <see cref="IBarRenderableSeries"/> to help calculate data-point width
    /// </summary>
    public interface IDataPointWidthProvider
    {
        /// <summary>
        /// Binds the provider to the bar series whose widths it calculates.
        /// </summary>
        void Init(IBarRenderableSeries renderSeries);
    }
}
