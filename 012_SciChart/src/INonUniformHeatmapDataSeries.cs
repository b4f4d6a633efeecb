using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Framework;

internal interface INonUniformHeatmapDataSeries : IArrayHeatmapDataSeries, SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries.IHeatmapDataSeries, IDataSeries, ISuspendable, IDataDistributionProvider
{
    /// <summary>
    /// Whole offset arrays, in addition to the per-index accessors inherited from
    /// IArrayHeatmapDataSeries.
    /// </summary>
    double[] XOffsets { get; }

    double[] YOffsets { get; }
}
