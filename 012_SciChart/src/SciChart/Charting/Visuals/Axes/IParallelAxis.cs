namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// A <see cref="IParallelAxis"/> is an axis with an index and a label among a set of parallel axes
    /// </summary>
    public interface IParallelAxis : IAxis, IAxisCore
    {
        /// <summary>
        /// Position of this axis among the parallel axes.
        /// </summary>
        int AxisIndex { get; set; }

        string AxisLabel { get; set; }
    }
}
