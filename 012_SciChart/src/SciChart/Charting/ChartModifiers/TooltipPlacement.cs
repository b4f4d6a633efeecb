/*
 * The horizontal side for a tooltip, right or left; Right is the default.
 */
namespace SciChart.Charting.ChartModifiers
{
    public enum TooltipPlacement
    {
        Right = 0,
        Left = 1,
    }
}
