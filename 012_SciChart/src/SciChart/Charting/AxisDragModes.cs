/*
 * Axis dragging either scales the range or pans it; Scale is the default.
 */
namespace SciChart.Charting
{
    public enum AxisDragModes
    {
        Scale = 0,
        Pan = 1,
    }
}
