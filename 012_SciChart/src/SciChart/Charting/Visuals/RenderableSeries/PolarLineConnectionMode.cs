namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines how lines are rendered between points in a polar coord-system
    /// </summary>
    public enum PolarLineConnectionMode
    {
        /// <summary>
        /// Lines are rendered as arc segments with center at 0,0
        /// </summary>
        Arc,

        /// <summary>
        /// Lines are rendered as straight-line segments
        /// </summary>
        Straight,
    }
}
