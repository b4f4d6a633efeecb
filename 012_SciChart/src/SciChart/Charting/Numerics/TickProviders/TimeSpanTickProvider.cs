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
        private const int MaxTickCount = 10000;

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
            var range = axis.VisibleRange;
            if (range == null || !range.IsDefined || tickDelta == null)
            {
                return ticks;
            }

            var min = range.Min.ToTimeSpan().Ticks;
            var max = range.Max.ToTimeSpan().Ticks;
            var delta = tickDelta.ToTimeSpan().Ticks;
            if (delta <= 0 || (max - min) / delta > MaxTickCount)
            {
                return ticks;
            }

            var skip = skipDelta == null ? 0L : skipDelta.ToTimeSpan().Ticks;
            // The first multiple of the delta at or above the minimum; division truncates toward
            // zero, so below zero the multiple is already at or above it.
            var first = min > 0 ? (min + delta - 1) / delta * delta : min / delta * delta;
            for (var tick = first; tick <= max; tick += delta)
            {
                if (skip > 0 && tick % skip == 0)
                {
                    continue;
                }
                ticks.Add(new TimeSpan(tick));
            }
            return ticks;
        }
    }
}
