using System;
using System.Collections.Generic;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Ticks of a discontinuous DateTime axis showing months up to a year: one major tick at the first
/// open date of each month, split into <c>labelInterval</c> parts of open time on a horizontal axis.
/// </summary>
internal static class MonthTickGenerator
{
    public static IList<double> CollectMonthlyValues(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, int labelInterval, bool isVerticalAxis)
    {
        return PeriodTicks.Collect(calendar, visibleRange, 1, labelInterval, isVerticalAxis);
    }

    public static string FormatMonthLabel(IDiscontinuousDateTimeCalendar calendar, DateTime date)
    {
        return PeriodTicks.FormatLabel(calendar, date);
    }

    /// <summary>
    /// The running number of the month holding the value, less the months before it that the
    /// calendar closes entirely.
    /// </summary>
    public static decimal GetMonthIndex(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, double value)
    {
        return PeriodTicks.GetIndex(calendar, 1, value.ToDateTime());
    }
}

/// <summary>
/// Ticks of a discontinuous DateTime axis showing one to four years: one major tick at the first
/// open date of each quarter, split like <see cref="MonthTickGenerator"/>.
/// </summary>
internal static class QuarterTickGenerator
{
    public static IList<double> GenerateQuarterlyTicks(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, int labelInterval, bool isVerticalAxis)
    {
        return PeriodTicks.Collect(calendar, visibleRange, 3, labelInterval, isVerticalAxis);
    }

    public static string FormatQuarterLabel(IDiscontinuousDateTimeCalendar calendar, DateTime date)
    {
        return PeriodTicks.FormatLabel(calendar, date);
    }

    public static decimal GetQuarterIndex(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, double value)
    {
        return PeriodTicks.GetIndex(calendar, 3, value.ToDateTime());
    }
}

internal static class PeriodTicks
{
    internal static IList<double> Collect(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, int months, int labelInterval, bool isVerticalAxis)
    {
        var min = visibleRange.Min.ToDateTime();
        var max = visibleRange.Max.ToDateTime();
        var result = new List<double>();

        var periodStart = PeriodStart(min, months);
        var current = calendar.GetClosestBiggerDate(periodStart);
        while (current <= max)
        {
            var nextStart = NextPeriodStart(periodStart, months);
            var next = nextStart.HasValue ? calendar.GetClosestBiggerDate(nextStart.Value) : calendar.GetClosestSmallerDate(DateTime.MaxValue);

            if (current >= min)
            {
                result.Add(current.ToDouble());
            }

            if (!isVerticalAxis && labelInterval > 1)
            {
                // Equal parts of open time between this period's first date and the next one's.
                var step = (calendar.GetDiffBetweenValues(DateTime.MinValue, next, true) - calendar.GetDiffBetweenValues(DateTime.MinValue, current, true)) / labelInterval;
                for (int i = 1; i < labelInterval; i++)
                {
                    var value = calendar.GetValueByOffset(current, step * i);
                    if (value >= min && value <= max)
                    {
                        result.Add(value.ToDouble());
                    }
                }
            }

            if (!nextStart.HasValue || next <= current)
            {
                break;
            }

            periodStart = nextStart.Value;
            current = next;
        }

        return result;
    }

    /// <summary>
    /// The year's first open date gets the year, a period's first open date the month name, any
    /// other date day and month.
    /// </summary>
    internal static string FormatLabel(IDiscontinuousDateTimeCalendar calendar, DateTime date)
    {
        if (date == calendar.GetClosestBiggerDate(new DateTime(date.Year, 1, 1)))
        {
            return date.ToString(StringResources.GetString(31772));
        }

        if (date == calendar.GetClosestBiggerDate(new DateTime(date.Year, date.Month, 1)))
        {
            return date.ToString(StringResources.GetString(31771));
        }

        return date.ToString(StringResources.GetString(31783));
    }

    internal static decimal GetIndex(IDiscontinuousDateTimeCalendar calendar, int months, DateTime date)
    {
        var index = ((date.Year - 1) * 12 + date.Month - 1) / months + 1;
        return index - CountClosedPeriods(calendar, months, date);
    }

    private static DateTime PeriodStart(DateTime date, int months)
    {
        return new DateTime(date.Year, (date.Month - 1) / months * months + 1, 1);
    }

    private static DateTime? NextPeriodStart(DateTime periodStart, int months)
    {
        if (periodStart.Year == DateTime.MaxValue.Year && periodStart.Month + months > 12)
        {
            return null;
        }

        return periodStart.AddMonths(months);
    }

    /// <summary>
    /// Periods before the date in which the calendar's skip dates close every day.
    /// </summary>
    private static int CountClosedPeriods(IDiscontinuousDateTimeCalendar calendar, int months, DateTime date)
    {
        var seen = new HashSet<DateTime>();
        int count = 0;
        foreach (var skipDate in calendar.SkipDates)
        {
            if (skipDate >= date)
            {
                break;
            }

            var start = PeriodStart(skipDate, months);
            if (!seen.Add(start))
            {
                continue;
            }

            var end = start.AddMonths(months);
            bool open = false;
            for (var day = start; day < end && day < date; day = day.AddDays(1))
            {
                if (!calendar.IsDayInGap(day))
                {
                    open = true;
                    break;
                }
            }

            if (!open)
            {
                count++;
            }
        }

        return count;
    }
}
