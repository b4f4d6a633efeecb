using System;
using SciChart.Charting.Model;

namespace SciChart.Charting.Numerics.DeltaCalculators
{
    /// <summary>
    /// Defines an interface allowing to get information about axis deltas/
    /// </summary>
    public interface IDeltaCalculator
    {
        /// <summary>
        /// Returns an instance of type <see cref="IAxisDelta" /> for given main bounds and ticks properties.
        /// </summary>
        /// <param name="min">Minimum value of the axis range in range of main bounds</param>
        /// <param name="max">Maximum value of the axis range in range of main bounds</param>
        IAxisDelta GetDeltaFromRange(IComparable min, IComparable max, int minorsPerMajor, uint maxTicks);
    }
}
