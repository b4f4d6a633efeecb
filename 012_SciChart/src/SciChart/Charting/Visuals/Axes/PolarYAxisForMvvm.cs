/*
 * Subclasses PolarYAxis and sets DefaultStyleKey to its own type.
 */
namespace SciChart.Charting.Visuals.Axes
{
    public class PolarYAxisForMvvm : PolarYAxis
    {
        public PolarYAxisForMvvm()
        {
            DefaultStyleKey = typeof(PolarYAxisForMvvm);
        }
    }
}
