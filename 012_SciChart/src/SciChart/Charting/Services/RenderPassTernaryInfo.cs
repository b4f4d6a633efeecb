/*
 * Extends RenderPassInfo with public fields for ternary renderable series, their XYZ double data
 * series and one coordinate calculator per axis; it only holds values and has no logic.
 */
namespace SciChart.Charting.Services
{
    public class RenderPassTernaryInfo : RenderPassInfo
    {
        public SciChart.Charting.Visuals.RenderableSeries.ITernaryRenderableSeries[] RenderableSeries;

        public SciChart.Charting.Model.DataSeries.IXyzDataSeries<double, double, double>[] DataSeries;

        /// <summary>
        /// Each axis gets its own double-valued calculator; none of the three is derived from
        /// another.
        /// </summary>
        public SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> XCoordinateCalculator;

        public SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> YCoordinateCalculator;

        public SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> ZCoordinateCalculator;
    }
}
