/*
 * Tooltip anchoring: to a data point, to the cursor, or TooltipWithStikerLine.
 */
namespace SciChart.Charting.ChartModifiers
{
    public enum TooltipSnappingMode
    {
        TooltipToDataPoint = 0,
        TooltipToCursor = 1,
        TooltipWithStikerLine = 2,
    }
}
