/*
 * A text label paired with the X coordinate where it belongs.
 */
namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface IAxisLabel
    {
        double XCoord { get; }
        string Label { get; }
    }
}
