using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Framework;

internal interface NonUniformHeatmapDataSeries2 : ArrayHeatmapDataSeries, SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries.IHeatmapDataSeries, IDataSeries, ISuspendable, IDataDistributionProvider
{
    /// <summary>
    /// Whole offset arrays, in addition to the per-index accessors inherited from
    /// ArrayHeatmapDataSeries.
    /// </summary>
    double[] XOffsets { get; }

    double[] YOffsets { get; }
}
