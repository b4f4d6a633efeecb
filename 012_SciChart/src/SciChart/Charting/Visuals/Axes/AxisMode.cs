namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Determines whether an <see cref="IAxisCore"/> will respond to a MouseWheel interaction by zooming or scrolling
    /// </summary>
    public enum AxisMode
    {
        /// <summary>
        /// Linear windowing on <see cref="Axis"/>. MouseWheel zooms
        /// </summary>
        Linear,

        /// <summary>
        /// Logarithmic windowing on <see cref="Axis"/>. MouseWheel zooms
        /// </summary>
        Logarithmic,
    }
}
