namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines how the <see cref="BaseRenderableSeries.DataPointWidth"/> is specified
    /// </summary>
    public enum DataPointWidthMode
    {
        /// <summary>
        /// The <see cref="BaseRenderableSeries.DataPointWidth"/> is specified in Absolute units
        /// </summary>
        Absolute,

        /// <summary>
        /// The <see cref="BaseRenderableSeries.DataPointWidth"/> is specified as a ratio between 0 - 1 of the maximum available space
        /// </summary>
        Relative
    }
}
