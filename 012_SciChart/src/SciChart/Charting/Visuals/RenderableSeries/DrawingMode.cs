/*
 * Enum with two drawing choices, named Fast and Accurate.
 */
namespace SciChart.Charting.Visuals.RenderableSeries
{
    public enum DrawingMode
    {
        Fast,
        Accurate
    }
}
