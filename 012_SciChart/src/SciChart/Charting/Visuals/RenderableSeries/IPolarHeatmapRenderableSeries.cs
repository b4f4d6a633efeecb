namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines an interface for a polar heatmap renderable series
    /// </summary>
    public interface IPolarHeatmapRenderableSeries : IRenderableSeries
    {
        /// <summary>
        /// Gets or sets the<see cref="HeatmapColorPalette"/> which is used to evaluate heatmap colors
        /// </summary>
        HeatmapColorPalette ColorMap { get; set; }

        /// <summary>
        /// Gets or sets whether to use linear texture filtering - useful for smooth heatmaps
        /// </summary>
        bool UseLinearTextureFiltering { get; set; }

        /// <summary>
        /// Gets or sets the Text Formatting e.g. 0 means zero decimal places, #0.0# means show 1dp only if needed etc...
        /// </summary>
        string TextFormatting { get; set; }

        /// <summary>
        /// Builds the text for one cell from its value and its x and y indices, so the output can
        /// vary per cell beyond TextFormatting.
        /// </summary>
        string FormatDataValue(double dataValue, int xIndex, int yIndex);
    }
}
