/*
 * Two modes, ClosedLines and Gaps, which DrawNaNAs uses for NaN values.
 */
namespace SciChart.Charting.Visuals.RenderableSeries
{
    public enum LineDrawMode
    {
        ClosedLines,
        Gaps
    }
}
