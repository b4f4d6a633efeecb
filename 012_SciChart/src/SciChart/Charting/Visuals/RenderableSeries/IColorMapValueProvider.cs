namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines a generic interface which can be used in conjunction with <see cref="IColorMapRenderableSeries"/> to determine the Color at index-n
    /// </summary>
    public interface IColorMapValueProvider
    {
        /// <summary>
        /// If using the color map to color from series data this method provides and opportunity to preload all min/max values in the pointseries
        /// </summary>
        /// <param name="rSeries"></param>
        void OnBeginSeriesDraw(IRenderableSeries rSeries);
    }
}
