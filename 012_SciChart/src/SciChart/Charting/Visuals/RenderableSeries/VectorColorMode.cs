/*
 * Vector coloring: one solid color, by magnitude, or by direction.
 */
namespace SciChart.Charting.Visuals.RenderableSeries
{
    public enum VectorColorMode
    {
        Solid,
        ByMagnitude,
        ByDirection
    }
}
