/*
 * Series that joins a stack by group id, with an optional one-hundred-percent mode.
 */
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface IStackedRenderableSeries : IRenderableSeries
    {
        string StackedGroupId { get; set; }
        string StackedSeriesId { get; }
        bool IsOneHundredPercent { get; set; }
    }
}
