namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Indicates how the array of error data should be interpreted by the <see cref="FastErrorBarsRenderableSeries"/> 
    /// </summary>
    public enum ErrorMode
    {
        /// <summary>
        /// The Error is plotted as an absolute value on top of the Data Point to form the Positive and Negative error values
        /// </summary>
        Absolute,
        /// <summary>
        /// The Error is plotted as a positive value below and a negative value below the Data Point to form the relative Positive and Negative error values
        /// </summary>
        Additive,
        /// <summary>
        /// The Error is plotted as a relative positive and negative value to the Data Value
        /// </summary>
        Relative
    }
}
