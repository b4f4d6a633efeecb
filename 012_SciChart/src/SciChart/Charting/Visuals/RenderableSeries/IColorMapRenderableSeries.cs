namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines an IColorMapRenderableSeries which is a renderable series using a color map to map one value to a color
    /// </summary>
    public interface IColorMapRenderableSeries : IRenderableSeries
    {
        /// <summary>
        /// Gets or sets the current <see cref="IColorMap"/> which maps double values 0-1 to colors.
        /// </summary>
        IColorMap ColorMap { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="ColorMapRangeMode"/> which determines whether the color-map is mapped to min/max of data or has fixed min/max
        /// </summary>
        ColorMapRangeMode ColorMapRangeMode { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="IColorMapValueProvider"/> which determines values for color mapping
        /// </summary>
        IColorMapValueProvider ColorMapValueProvider { get; set; }
    }
}
