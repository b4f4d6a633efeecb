namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines the direction of the Error Bar, i.e. which axis the error bar will be drawn on.
    /// </summary>
    public enum ErrorDirection
    {
        /// <summary>
        /// The error will be drawn on the XAxis.
        /// </summary>
        XAxis,
        /// <summary>
        /// The error will be drawn on the YAxis.
        /// </summary>
        YAxis,
        /// <summary>
        /// The error will be drawn on the ZAxis.
        /// </summary>
        ZAxis
    };
}
