/*
 * A series filter: all series, all visible series, selected series or unselected series.
 */
namespace SciChart.Charting.ChartModifiers
{
    public enum SourceMode
    {
        AllSeries = 0,
        AllVisibleSeries = 1,
        SelectedSeries = 2,
        UnselectedSeries = 3,
    }
}
