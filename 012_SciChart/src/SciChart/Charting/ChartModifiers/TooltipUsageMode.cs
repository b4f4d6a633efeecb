/*
 * Chooses how a tooltip is hosted, as a tooltip control or a popup; the control is the default.
 */
namespace SciChart.Charting.ChartModifiers
{
    public enum TooltipUsageMode
    {
        TooltipControl = 0,
        Popup = 1,
    }
}
