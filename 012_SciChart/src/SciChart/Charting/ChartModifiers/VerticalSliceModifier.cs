namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Places vertical slices over the chart.
    /// </summary>
    public class VerticalSliceModifier : ChartModifierBase
    {
        /// <summary>
        /// The slices are vertical line annotations, which are not in this build: a slice modifier
        /// has no slice to place on the layers yet.
        /// </summary>
        internal void AddVerticalSliceToAvailableLayers()
        {
        }
    }
}
