namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Indicates whether the yValues array are Relative or Absolute values.
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// The XValues and YValues passed are relative values for percentage of the series.
        /// </summary>
        Relative,
        /// <summary>
        /// The XValues and YValues passed are against the series.
        /// </summary>
        Absolute
    }
}
