/*
 * A heatmap series backed by a 2D grid of values. It exposes cell width and height, and X and Y
 * offsets by index.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Framework;

internal interface IArrayHeatmapDataSeries : SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries.IHeatmapDataSeriesInternal, IDataSeries, ISuspendable, IDataDistributionProvider
{
    double CellWidth { get; }

    double CellHeight { get; }

    double[,] GetGridValues();

    double GetXOffsetAt(int index);

    double GetYOffsetAt(int index);
}
