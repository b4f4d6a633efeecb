/*
 * Mouse triggers: the left, middle or right button, a double click, or a move.
 */
namespace SciChart.Charting.ChartModifiers
{
    public enum ExecuteOn
    {
        MouseLeftButton = 0,
        MouseMiddleButton = 1,
        MouseRightButton = 2,
        MouseDoubleClick = 3,
        MouseMove = 4,
    }
}
