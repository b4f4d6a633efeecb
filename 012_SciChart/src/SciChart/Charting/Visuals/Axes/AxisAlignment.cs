/*
 * The four sides an axis can be aligned to, plus Default.
 */
namespace SciChart.Charting.Visuals.Axes
{
    public enum AxisAlignment
    {
        Right,
        Left,
        Top,
        Bottom,
        Default
    }
}
