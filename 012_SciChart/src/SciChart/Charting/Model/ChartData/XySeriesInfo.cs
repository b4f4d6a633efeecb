/*
 * Point hit-test info for X/Y series that adds nothing to the base and only passes its arguments
 * through.
 */
namespace SciChart.Charting.Model.ChartData
{
    using SciChart.Charting.Visuals.RenderableSeries;

    public class XySeriesInfo : SeriesInfo
    {
        public XySeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
        }
    }
}
