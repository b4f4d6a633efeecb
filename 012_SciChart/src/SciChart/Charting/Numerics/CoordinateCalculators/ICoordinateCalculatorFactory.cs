/*
 * Builds a double coordinate calculator from the given AxisParams.
 */
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Numerics.CoordinateCalculators
{
    public interface ICoordinateCalculatorFactory
    {
        ICoordinateCalculator<double> New(AxisParams arg);
    }
}
