/*
 * A heatmap array source that can also map its grid to color indices and report its value range.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal interface Heatmap2DArraySource : IHeatmap2DArrayDataSeries
{
    int[,] ToColorIndexGrid(DoubleToColorMappingSettings settings);

    IRange ValueRange { get; }
}
