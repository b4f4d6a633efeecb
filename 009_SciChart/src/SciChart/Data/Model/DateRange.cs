using System;
using SciChart.Core.Extensions;

namespace SciChart.Data.Model
{
    /// <summary>
    /// Represents a range between Min and Max of DateTime values. Its double form is in ticks.
    /// </summary>
    public class DateRange : Range<DateTime>
    {
        public DateRange()
        {
        }

        public DateRange(DateTime min, DateTime max) : base(min, max)
        {
        }

        /// <summary>
        /// Max less Min, as a DateTime whose ticks are the span (zero for an inverted range).
        /// </summary>
        public override DateTime Diff
        {
            get { return new DateTime(Math.Max(0, Max.Ticks - Min.Ticks)); }
        }

        public override bool IsZero
        {
            get { return Max.Ticks <= Min.Ticks; }
        }

        public override object Clone()
        {
            return new DateRange(Min, Max);
        }

        public override DoubleRange AsDoubleRange()
        {
            return new DoubleRange(Min.Ticks, Max.Ticks);
        }

        /// <summary>
        /// Sets the bounds from ticks, clipped to the ticks DateTime accepts.
        /// </summary>
        public override IRange<DateTime> SetMinMax(double min, double max)
        {
            var minTicks = TickClamp.Clip((long)min.RoundOff(), DateTime.MinValue.Ticks, DateTime.MaxValue.Ticks);
            var maxTicks = TickClamp.Clip((long)max.RoundOff(), DateTime.MinValue.Ticks, DateTime.MaxValue.Ticks);
            SetMinMaxInternal(new DateTime(minTicks), new DateTime(maxTicks));
            return this;
        }

        /// <summary>
        /// Grows by fractions of the span in ticks; a result outside DateTime leaves the range as
        /// it is.
        /// </summary>
        public override IRange<DateTime> GrowBy(double minFraction, double maxFraction)
        {
            double diff = Max.Ticks - Min.Ticks;
            double newMin = Min.Ticks - diff * minFraction;
            double newMax = Max.Ticks + diff * maxFraction;
            if (newMin < DateTime.MinValue.Ticks || newMax > DateTime.MaxValue.Ticks)
            {
                return this;
            }

            SetMinMaxInternal(new DateTime((long)newMin), new DateTime((long)newMax));
            return this;
        }
    }
}
