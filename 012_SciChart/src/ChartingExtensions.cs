using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;

/// <summary>
/// Extension helpers of the charting code on framework types.
/// </summary>
internal static class ChartingExtensions
{
    /// <summary>
    /// A time value counted in ticks, as <see cref="IComparableExtensions.ToDouble"/> gives it.
    /// </summary>
    public static TimeSpan ToTimeSpan(this IComparable value)
    {
        return value is TimeSpan ? (TimeSpan)value : TimeSpan.FromTicks((long)value.ToDouble());
    }

    public static TimeSpan ToTimeSpan(this double ticks)
    {
        return TimeSpan.FromTicks((long)ticks);
    }

    public static double RoundOff(this double value, int digits, MidpointRounding rounding)
    {
        return Math.Round(value, digits, rounding);
    }
}
