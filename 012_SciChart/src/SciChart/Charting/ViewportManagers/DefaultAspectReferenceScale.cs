/*
 * Acts as the identity reference scale: it accepts any axis and passes values through unchanged in
 * both directions, so reference units equal raw axis units.
 */
namespace SciChart.Charting.ViewportManagers
{
    public class DefaultAspectReferenceScale : IAspectReferenceScale
    {
        /// <summary>
        /// Returns true for every axis, including null, because the argument is never read.
        /// </summary>
        public bool IsSuitableFor(SciChart.Charting.Visuals.Axes.IAxis axis)
        {
            return true;
        }

        public double ToReferenceUnits(SciChart.Charting.Visuals.Axes.IAxis axis, double rawValue)
        {
            return rawValue;
        }

        public double FromReferenceUnits(SciChart.Charting.Visuals.Axes.IAxis axis, double referenceValue)
        {
            return referenceValue;
        }
    }
}
