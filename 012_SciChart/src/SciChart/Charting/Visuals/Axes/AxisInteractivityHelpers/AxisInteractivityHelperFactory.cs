/*
 * Selects the zoom helper for an axis. Discontinuous axes without a fixed range get
 * IndexRangeZoomer, which zooms by whole indices. All others get the plain
 * AxisInteractivityHelper.
 */
namespace SciChart.Charting.Visuals.Axes.AxisInteractivityHelpers
{
    using SciChart.Charting.Numerics.CoordinateCalculators;

    public static class AxisInteractivityHelperFactory
    {
        public static IAxisInteractivityHelper New(AxisParams arg, ICoordinateCalculator<double> coordCalc)
        {
            if ((arg.DiscontinuousNonVisibleRange || arg.HasDiscontinuousAxis) && !arg.HasFixedRange)
            {
                return new IndexRangeZoomer(coordCalc);
            }
            return new AxisInteractivityHelper(coordCalc);
        }
    }
}
