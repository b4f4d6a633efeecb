/*
 * How a new selection combines with the current one: union, inverse or replace.
 */
namespace SciChart.Charting.ChartModifiers
{
    public enum SelectionMode
    {
        Union = 0,
        Inverse = 1,
        Replace = 2,
    }
}
