/*
 * Double coordinate calculator that also reports its logarithm base.
 */
namespace SciChart.Charting.Numerics.CoordinateCalculators
{
    public interface ILogarithmicCoordinateCalculator : ICoordinateCalculator<double>
    {
        double LogarithmicBase { get; }
    }
}
