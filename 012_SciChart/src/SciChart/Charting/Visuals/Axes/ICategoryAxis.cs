using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// A basic category axis. Useful for SciCharts without numeric X-Axis.
    /// </summary>
    public interface ICategoryAxis : IAxis, IAxisCore
    {
        /// <summary>
        /// Gets the width of the datapoint bounding rect. The width
        /// changes when the Axis zooms, etc
        /// </summary>
        double CurrentDatapointWidth { get; }
    }
}
