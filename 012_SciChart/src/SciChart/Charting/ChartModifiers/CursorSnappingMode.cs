/*
 * Snapping choices: the crosshair to a series or its X, or the tooltip to a series or the
 * crosshair.
 */
namespace SciChart.Charting.ChartModifiers
{
    public enum CursorSnappingMode
    {
        CrosshairToSeries = 0,
        CrosshairToSeriesX = 1,
        TooltipToSeries = 2,
        TooltipToCrosshair = 3,
    }
}
