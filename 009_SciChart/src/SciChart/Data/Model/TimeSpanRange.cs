using System;

using SciChart.Core.Extensions;

namespace SciChart.Data.Model
{
    /// <summary>
    /// Represents a range between Min and Max of TimeSpan values
    /// </summary>
    public class TimeSpanRange : Range<TimeSpan>
    {
        private static readonly string TimeSpanFormat = ResourceStrings.GetString(43769);

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSpanRange"/> class.
        /// </summary>
        public TimeSpanRange()
        {
            // Both ends start at MaxValue, so a new range reports IsZero as true until real bounds
            // are set.
            Min = TimeSpan.MaxValue;
            Max = TimeSpan.MaxValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSpanRange"/> class.
        /// </summary>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        public TimeSpanRange(TimeSpan min, TimeSpan max) : base(min, max)
        {
        }

        /// <summary>
        /// Returns a System.String that represents the current System.Object.
        /// </summary>
        /// <returns>A System.String that represents the current System.Object.</returns>
        public override string ToString()
        {
            return $"{this.GetType()}, Min={Min.ToString(TimeSpanFormat)}, Max={Max.ToString(TimeSpanFormat)}";
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public override object Clone()
        {
            return new TimeSpanRange(Min, Max);
        }

        /// <summary>
        /// Difference between Max and Min
        /// </summary>
        public override TimeSpan Diff
        {
            get { return new TimeSpan(Max.Ticks - Min.Ticks); }
        }

        /// <summary>
        /// Gets a value indicating whether range has defined size
        /// </summary>
        public override bool IsZero
        {
            // Inverted ranges (Max below Min) also count as zero, not just equal ends.
            get { return Max.Ticks <= Min.Ticks; }
        }

        /// <summary>
        /// Converts TimeSpan range to DoubleRange range ticks-to-ticks
        /// </summary>
        /// <returns>DoubleRange with same min/max as ticks</returns>
        public override DoubleRange AsDoubleRange()
        {
            return new DoubleRange(Min.Ticks, Max.Ticks);
        }

        /// <summary>
        /// Sets range Min and Max as DoubleRange converting ticks-to-doubles.
        /// </summary>
        /// <param name="min">The Min value in ticks</param>
        /// <param name="max">The Max value in ticks</param>
        public override IRange<TimeSpan> SetMinMax(double min, double max)
        {
            // Rounds before the cast so fractional ticks go to the nearest whole tick, then clips
            // to the tick range TimeSpan accepts.
            var maxTicks = TickClamp.Clip((long)max.RoundOff(), TimeSpan.MinValue.Ticks, TimeSpan.MaxValue.Ticks);
            var minTicks = TickClamp.Clip((long)min.RoundOff(), TimeSpan.MinValue.Ticks, TimeSpan.MaxValue.Ticks);
            SetMinMaxInternal(new TimeSpan(minTicks), new TimeSpan(maxTicks));
            return this;
        }

        /// <summary>
        /// Grows the range by specified fraction. 0.5 = 50% larger, -1 = invert and double size, -2 = invert and make (3 * size)
        /// </summary>
        /// <param name="minFraction">The minimum fraction</param>
        /// <param name="maxFraction">The maximum fraction</param>
        public override IRange<TimeSpan> GrowBy(double minFraction, double maxFraction)
        {
            TimeSpan min = Min;
            TimeSpan max = Max;

            // Grows only when both ends pass IsDefined; otherwise the range is left as is.
            if (min.IsDefined() && max.IsDefined())
            {
                double diff = max.Ticks - min.Ticks;
                // A single point has no width to scale by, so each end grows by its own value: 10
                // ticks with fractions 0.1 gives 9..11.
                if (diff == 0)
                {
                    // in case of zero range growing should be symmetric
                    max = new TimeSpan((long)(max.Ticks + max.Ticks * maxFraction));
                    min = new TimeSpan((long)(min.Ticks - min.Ticks * minFraction));
                }
                else
                {
                    // otherwise grow it with consideration to current its state
                    var dMax = (long)(max.Ticks + diff * maxFraction);
                    var dMin = (long)(min.Ticks - diff * minFraction);

                    // Results outside TimeSpan's range leave this range unchanged.
                    if (dMax > TimeSpan.MaxValue.Ticks || dMin < TimeSpan.MinValue.Ticks)
                        return this;

                    max = new TimeSpan(dMax);
                    min = new TimeSpan(dMin);
                }
                // Mutates this instance in place and returns it for chaining.
                SetMinMaxInternal(min, max);
            }

            return this;
        }
    }
}
