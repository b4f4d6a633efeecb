/*
 * Enum choosing between Absolute and Relative spacing.
 */
namespace SciChart.Charting.Visuals.RenderableSeries
{
    public enum SpacingMode
    {
        Absolute,
        Relative
    }
}
