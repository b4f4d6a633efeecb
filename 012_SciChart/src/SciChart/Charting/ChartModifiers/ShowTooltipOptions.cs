/*
 * Tooltip trigger conditions; Never is int.MaxValue, which is numerically above every other
 * option.
 */
namespace SciChart.Charting.ChartModifiers
{
    public enum ShowTooltipOptions
    {
        MouseOver = 0,
        MouseHover = 1,
        Always = 2,
        MouseLeftButtonDown = 3,
        MouseRightButtonDown = 4,
        MouseMiddleButtonDown = 5,
        Never = 2147483647,
    }
}
