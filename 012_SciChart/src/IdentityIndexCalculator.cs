/*
 * Maps values to indices unchanged, so index space and data space coincide.
 */
using SciChart.Charting.Numerics.CoordinateCalculators;


internal class IdentityIndexCalculator : IIndexCalculator
{
    public double GetIndex(double value)
    {
        return value;
    }

    public double GetValue(double index)
    {
        return index;
    }
}
