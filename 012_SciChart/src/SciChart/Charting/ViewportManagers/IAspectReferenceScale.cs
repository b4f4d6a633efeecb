using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.ViewportManagers
{
    /// <summary>
    /// Defines a scaling algorythm used by AspectRatioViewportManager when calculating view ranges
    /// </summary>
    public interface IAspectReferenceScale
    {
        /// <summary>
        /// An aspect reference scale could potentially only work with certain types of axes, e.g. decibel reference scale would
        /// only work with decibel scales. This method returns true if suitable, false otherwise
        /// </summary>
        /// <param name="axis">An axis to test</param>
        /// <returns>True if this type of scale (when used on an axis) is compatible/works. False otherwise</returns>
        bool IsSuitableFor(IAxis axis);

        /// <summary>
        /// Implememnts the scaling, from axis units to a relative unit space. In which differences in both axes are treated equally
        /// </summary>
        /// <param name="axis">The axis to scale</param>
        /// <param name="rawValue">The value to scale</param>
        /// <returns>A result in relative units space</returns>
        double ToReferenceUnits(IAxis axis, double rawValue);

        /// <summary>
        /// Implememnts the scaling, from a relative unit space to axis units. In which differences in both axes are treated equally
        /// </summary>
        /// <param name="axis">The axis to scale</param>
        /// <param name="referenceValue">The value to scale</param>
        /// <returns>A result in axis units</returns>
        double FromReferenceUnits(IAxis axis, double referenceValue);
    }
}
