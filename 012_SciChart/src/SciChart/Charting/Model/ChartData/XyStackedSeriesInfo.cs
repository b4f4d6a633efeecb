using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartData
{
    /// <summary>
    /// The <see cref="SeriesInfo"/> of a stacked series; its hit point lies on the top of its stack.
    /// </summary>
    public class XyStackedSeriesInfo : SeriesInfo
    {
        public XyStackedSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
        }
    }
}
