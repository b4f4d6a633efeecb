using System;
using System.Collections;
using System.Collections.Generic;
using SciChart.Core.Extensions;

/// <summary>
/// Extension helpers of the charting code on framework types.
/// </summary>
internal static class ChartingExtensions
{
    public static void ForEachDo<T>(this IEnumerable<T> items, Action<T> action)
    {
        foreach (var item in items)
        {
            action(item);
        }
    }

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

    public static bool IsNullOrEmptyList(this IList list)
    {
        return list == null || list.Count == 0;
    }

    public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
    {
        if (items == null)
        {
            return true;
        }
        using (var enumerator = items.GetEnumerator())
        {
            return !enumerator.MoveNext();
        }
    }
}
