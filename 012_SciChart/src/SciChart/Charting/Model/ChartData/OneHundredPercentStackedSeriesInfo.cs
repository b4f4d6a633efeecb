using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartData
{
    /// <summary>
    /// The <see cref="SeriesInfo"/> of a series stacked to one hundred percent.
    /// </summary>
    public class OneHundredPercentStackedSeriesInfo : XyStackedSeriesInfo
    {
        public OneHundredPercentStackedSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
        }
    }
}
