#region

using System;
using SciChart.Charting.Model;

#endregion

namespace SciChart.Charting.Numerics.DeltaCalculators
{
    /// <summary>
    /// Defines an IDeltaCalculator that exclusively operates with dates and given max ticks returns the appropriate delta
    /// </summary>
    public interface IDateDeltaCalculator : IDeltaCalculator
    {
        /// <summary>
        /// Calculates a DateDelta that fits between a minimum and a maximum date. The delta encapsulates the size of the time
        /// interval required in seconds, minutes, hours, days, months etc...
        /// </summary>
        /// <param name="min">A date in the past</param>
        /// <param name="max">A date in the future</param>
        /// <param name="minorsPerMajor">The number of minors per major required</param>
        /// <param name="maxTicks">The maximum ticks to fit between min and max</param>
        /// <returns>A IDelta describing the increment between two ticks. Add to a smaller date to get a larger date</returns>
        TimeSpanDelta GetDeltaFromRange(IComparable min, IComparable max, int minorsPerMajor, uint maxTicks);
    }
}
