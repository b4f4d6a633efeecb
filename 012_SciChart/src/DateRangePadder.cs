/*
 * Gives a range that reports IsZero a nonzero span so the axis can draw it. A DateTimeAxis gains
 * one day of ticks on each side and a TimeSpanAxis one second. Any other axis gets GrowBy with
 * 0.01 on both sides, and the same instance is returned. Null or nonzero ranges pass through
 * untouched.
 */
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using System;

internal static class DateRangePadder
{
    public static IRange PadRange(IAxisCore axisCore, IRange range)
    {
        if ((range != null) && range.IsZero)
        {
            if (axisCore is DateTimeAxis)
            {
                // One day is 864,000,000,000 ticks, subtracted from Min and added to Max as
                // doubles.
                long ticks = TimeSpan.FromDays(1.0).Ticks;
                range = RangeFactory.NewRange(range.Min.ToDouble() - ticks, range.Max.ToDouble() + ticks);
            }
            else
            {
                TimeSpan span;
                if (axisCore is TimeSpanAxis)
                {
                    span = TimeSpan.FromSeconds(1.0);
                }
                else
                {
                    range.GrowBy(_growFraction, _growFraction);
                    return range;
                }
                long ticks = span.Ticks;
                range = RangeFactory.NewRange(range.Min.ToDouble() - ticks, range.Max.ToDouble() + ticks);
            }
        }
        return range;
    }

    private static double _growFraction = 0.01;
}
