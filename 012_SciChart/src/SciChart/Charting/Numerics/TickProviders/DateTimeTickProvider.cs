using System;
using System.Collections.Generic;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Numerics.TickProviders
{
    /// <summary>
    /// Ticks of a DateTime axis at whole multiples of the MajorDelta and MinorDelta time spans,
    /// counted from DateTime.MinValue, inside the VisibleRange; a delta of whole months (as the
    /// delta calculator gives them, a twelfth of 365 days each) steps on the first of the months.
    /// Minor ticks on a major tick are left out.
    /// </summary>
    public class DateTimeTickProvider : TickProvider<DateTime>
    {
        public override IList<DateTime> GetMajorTicks(IAxisParams axis)
        {
            return CalculateTicks(axis, axis.MajorDelta, null);
        }

        public override IList<DateTime> GetMinorTicks(IAxisParams axis)
        {
            return CalculateTicks(axis, axis.MinorDelta, axis.MajorDelta);
        }

        private static IList<DateTime> CalculateTicks(IAxisParams axis, IComparable tickDelta, IComparable skipDelta)
        {
            var ticks = new List<DateTime>();
            long min, max, delta, skip;
            if (!TryGetTimeSteps(axis.VisibleRange, tickDelta, skipDelta, value => value.ToDateTime().Ticks, out min, out max, out delta, out skip))
            {
                return ticks;
            }

            var months = WholeMonths(delta);
            if (months > 0)
            {
                var skipMonths = WholeMonths(skip);
                var date = new DateTime(min);
                // Months counted from year 0: the first month start at or after the range's
                // minimum, rounded up to a multiple of the step.
                var firstMonth = date.Year * 12 + date.Month - 1;
                if (date.Day != 1 || date.TimeOfDay != TimeSpan.Zero)
                {
                    firstMonth++;
                }
                var index = (firstMonth + months - 1) / months * months;

                for (; index / 12 <= DateTime.MaxValue.Year; index += months)
                {
                    var tick = new DateTime(index / 12, index % 12 + 1, 1);
                    if (tick.Ticks > max)
                    {
                        break;
                    }
                    if (skipMonths == 0 || index % skipMonths != 0)
                    {
                        ticks.Add(tick);
                    }
                }
                return ticks;
            }

            AddTimeMultiples(ticks, min, max, delta, skip, tick => new DateTime(tick));
            return ticks;
        }

        /// <summary>
        /// The number of months in a delta that is a whole number of them, else 0.
        /// </summary>
        private static int WholeMonths(long delta)
        {
            var month = 1.FromMonths().Ticks;
            return delta >= month && delta % month == 0 ? (int)(delta / month) : 0;
        }
    }
}
