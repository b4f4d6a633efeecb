/*
 * Object that is attached to a chart surface and later detached from it.
 */
namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface IParallelCoordinateAxisWrapper
    {
        void Attach(ISciChartSurface surface);
        void Detach();
    }
}
