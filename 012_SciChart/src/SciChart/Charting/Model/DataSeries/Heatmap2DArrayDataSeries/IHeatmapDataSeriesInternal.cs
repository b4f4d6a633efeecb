/*
 * Adds to the heatmap series contract members that give the Z range, the Z grid and the X and Y
 * values as doubles.
 */
namespace SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries
{
    public interface IHeatmapDataSeriesInternal : IHeatmapDataSeries
    {
        double ZMinDouble { get; }

        double ZMaxDouble { get; }

        double[,] GetZValuesAsDoubles();

        double GetXValueAsDouble(int xIndex);

        double GetYValueAsDouble(int yIndex);
    }
}
