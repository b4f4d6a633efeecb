using System;
using System.Collections.Generic;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Numerics.TickProviders
{
    /// <summary>
    /// Ticks of a TimeSpan axis at whole multiples of the MajorDelta and MinorDelta time spans
    /// inside the VisibleRange. Minor ticks on a major tick are left out.
    /// </summary>
    public class TimeSpanTickProvider : TickProvider<TimeSpan>
    {
        public override IList<TimeSpan> GetMajorTicks(IAxisParams axis)
        {
            return CalculateTicks(axis, axis.MajorDelta, null);
        }

        public override IList<TimeSpan> GetMinorTicks(IAxisParams axis)
        {
            return CalculateTicks(axis, axis.MinorDelta, axis.MajorDelta);
        }

        private static IList<TimeSpan> CalculateTicks(IAxisParams axis, IComparable tickDelta, IComparable skipDelta)
        {
            var ticks = new List<TimeSpan>();
            long min, max, delta, skip;
            if (TryGetTimeSteps(axis.VisibleRange, tickDelta, skipDelta, value => value.ToTimeSpan().Ticks, out min, out max, out delta, out skip))
            {
                AddTimeMultiples(ticks, min, max, delta, skip, tick => new TimeSpan(tick));
            }
            return ticks;
        }
    }
}
