namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    /// <summary>
    /// Defines the label source selection when rending labels in a <see cref="FastBandRenderableSeries"/> and associated data-label provider
    /// </summary>
    public enum BandLabelSource
    {
        /// <summary>
        /// Use the 'Y' series or top of the band for label rendering
        /// </summary>
        Y,

        /// <summary>
        /// Use the 'Y1' series or bottom of the band for label rendering
        /// </summary>
        Y1,

        /// <summary>
        /// Use both the 'Y' series or top of the band and 'Y1' series or bottom of the band for label rendering
        /// </summary>
        Both
    }
}
