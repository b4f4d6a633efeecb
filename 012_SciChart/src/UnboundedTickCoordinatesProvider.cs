/*
 * Treats every tick coordinate as in bounds, whatever its value.
 */
using SciChart.Charting.Numerics.CoordinateProviders;

internal class UnboundedTickCoordinatesProvider : DefaultTickCoordinatesProvider
{
    protected override bool IsInBounds(double coord)
    {
        return true;
    }
}
