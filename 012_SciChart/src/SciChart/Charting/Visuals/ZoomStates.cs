using System;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// Specifies zoom states of a chart.
    /// </summary>
    [Flags]
    public enum ZoomStates
    {
        /// <summary>
        /// The chart is not zoomed
        /// </summary>
        AtExtents = 0,

        /// <summary>
        /// The chart is zoomed
        /// </summary>
        UserZooming = 1,
    }
}
