namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Indicates the mode used by the <see cref="SmoothHeatmapColorPalette"/>
    /// </summary>
    public enum ColorPaletteMode
    {
        /// <summary>
        /// The <see cref="SmoothHeatmapColorPalette"/> will generate alternate colors between minimum and maximum
        /// </summary>
        AlternateColors,

        /// <summary>
        /// The <see cref="SmoothHeatmapColorPalette"/> will generate interpolated colors between minimum and maximum
        /// </summary>
        GradientColors,
    }
}
