using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartData
{
    /// <summary>
    /// The <see cref="SeriesInfo"/> of a heatmap cell: its Z value at the X, Y hit.
    /// </summary>
    public class HeatmapSeriesInfo : XyzSeriesInfo
    {
        public HeatmapSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
        }
    }
}
