namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// A surface for parallel coordinates: each column of the data has its own vertical axis among
    /// the Y axes. The sources hold only the Id of its virtual Y axis, the one that is no column.
    /// </summary>
    public class SciChartParallelCoordinateSurface : SciChartSurface
    {
        /// <summary>
        /// The Id by which the reorder modifier tells the virtual Y axis from the column axes.
        /// </summary>
        public const string VirtualYAxisId = "ParallelCoordinateVirtualYAxis";
    }
}
