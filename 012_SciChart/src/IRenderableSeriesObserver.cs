using SciChart.Charting.Model.ChartSeries;

/// <summary>
/// Told when series view models join or leave a chart, when the chart refreshes them and when it
/// drops them all.
/// </summary>
internal interface IRenderableSeriesObserver
{
    void OnSeriesAdded(BaseRenderableSeriesViewModel viewModel);

    void OnSeriesRemoved(BaseRenderableSeriesViewModel viewModel);

    void OnSeriesRefreshed();

    void OnSeriesReset();
}
