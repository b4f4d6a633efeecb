using System;
using System.Collections.Generic;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Numerics.TickProviders
{
    /// <summary>
    /// Ticks of a DateTime axis at whole multiples of the MajorDelta and MinorDelta time spans,
    /// counted from DateTime.MinValue, inside the VisibleRange. Minor ticks on a major tick are
    /// left out.
    /// </summary>
    public class DateTimeTickProvider : TickProvider<DateTime>
    {
        private const int MaxTickCount = 10000;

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
            var range = axis.VisibleRange;
            if (range == null || !range.IsDefined || tickDelta == null)
            {
                return ticks;
            }

            var min = range.Min.ToDateTime().Ticks;
            var max = range.Max.ToDateTime().Ticks;
            var delta = tickDelta.ToTimeSpan().Ticks;
            if (delta <= 0 || (max - min) / delta > MaxTickCount)
            {
                return ticks;
            }

            var skip = skipDelta == null ? 0L : skipDelta.ToTimeSpan().Ticks;
            var first = (min + delta - 1) / delta * delta;
            for (var tick = first; tick <= max; tick += delta)
            {
                if (skip > 0 && tick % skip == 0)
                {
                    continue;
                }
                ticks.Add(new DateTime(tick));
            }
            return ticks;
        }
    }
}
