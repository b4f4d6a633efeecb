/*
 * Builds a SeriesInfo from a series and a hit-test result, and can append further data-column
 * details to an existing SeriesInfo.
 */
using SciChart.Charting.Model.ChartData;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface ISeriesInfoProvider
    {
        SeriesInfo GetSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo);

        void OnAppendDataColumnInfo(SeriesInfo seriesInfo, HitTestInfo hitTestInfo);
    }
}
