namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Allows specification of <see cref="O:ColorMapRenderableSeries.ColorMode"/> such that
    /// the color mapping is done smoothly, or by appearance of solid cells / stepped colors
    /// </summary>
    public enum ColorMapMode
    {
        /// <summary>
        /// Smooth colour gradient between colour map points.
        /// </summary>
        Interpolated,
        /// <summary>
        /// Colours change in steps between colour map points.
        /// </summary>
        Stepped
    }
}
