using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal static class DiscontinuousDateTicks
{
    public static IList<double> GetMajorTicks(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, int tickCount, int minorTickCount, bool useMajorTicks)
    {
        DateTime min = visibleRange.Min.ToDateTime();
        DateTime max = visibleRange.Max.ToDateTime();
        int yearStep = GetYearStep(min, max, tickCount);
        // Starts from January 1 of the first visible year so the first tick falls on a year
        // boundary aligned to yearStep.
        min = GetFirstTickDate(calendar, new DateTime(min.Year, 1, 1), yearStep);

        var range = new DateRange(min, max);
        // Always asks for major ticks; useMajorTicks and minorTickCount do not change the result.
        return GetTickValues(calendar, tickCount, range, minorTickCount, true);
    }

    private static int GetYearStep(DateTime min, DateTime max, int tickCount)
    {
        // Whole days divided by 365 and tickCount in integer arithmetic, so spans under a year per
        // tick give 0 before rounding; e.g. 3650 days over 5 ticks gives 2.
        return RoundingExtensions.RoundToNiceNumber((max - min).Days / 365 / tickCount);
    }

    public static IList<double> GetTickValues(IDiscontinuousDateTimeCalendar calendar, int tickCount, IRange range, int minorTickCount, bool isMajor = true)
    {
        var ticks = new List<double>();

        DateTime min = range.Min.ToDateTime();
        DateTime max = range.Max.ToDateTime();
        int yearStep = GetYearStep(min, max, tickCount);
        DateTime current = GetFirstTickDate(calendar, min, yearStep);

        // Each pass moves to the next group start; the step clamps at the last representable year,
        // so the loop needs current to stop growing past range.Max to end.
        while (current <= range.Max.ToDateTime())
        {
            DateTime next = GetNextTickDate(calendar, current, yearStep);

            if (isMajor)
            {
                if (current >= range.Min.ToDateTime() && range.Max.ToDateTime() >= current)
                {
                    ticks.Add(IComparableExtensions.ToDouble(current));
                }
            }
            else
            {
                ticks.AddRange(GetMinorTicks(calendar, range, next, current, minorTickCount));
            }

            current = next;
        }

        return ticks;
    }

    public static decimal CalculateYearFraction(IDiscontinuousDateTimeCalendar calendar, IRange range, int tickCount, double value)
    {
        DateTime min = range.Min.ToDateTime();
        DateTime max = range.Max.ToDateTime();
        int yearStep = GetYearStep(min, max, tickCount);
        DateTime date = value.ToDateTime();

        // Integer division: the year group index minus the count of groups wholly closed before
        // the date.
        return (decimal)(date.Year / yearStep - CountSkippedYearGroups(calendar, yearStep, value.ToDateTime()));
    }

    public static string FormatLabel(IDiscontinuousDateTimeCalendar calendar, DateTime date)
    {
        return date.ToString(StringResources.GetString(31789));
    }

    private static DateTime GetFirstTickDate(IDiscontinuousDateTimeCalendar calendar, DateTime date, int yearStep)
    {
        // Years are counted from 1, so with step 5 the groups start at 1, 6, 11, and a date in
        // year 2023 maps to 2021.
        int year = (int)ValueSwapper.RoundDownToMultiple(date.Year - 1, yearStep) + 1;
        DateTime firstDate = new DateTime(year, 1, 1);

        // Moves forward to the first open date when January 1 falls in a gap.
        return calendar.GetClosestBiggerDate(firstDate);
    }

    private static DateTime GetNextTickDate(IDiscontinuousDateTimeCalendar calendar, DateTime date, int yearStep)
    {
        DateTime yearStart = new DateTime(date.Year, 1, 1);

        // Guard against AddYears overflowing past year 9999, which would throw.
        if (yearStart.Year + yearStep <= DateTime.MaxValue.Year)
        {
            DateTime next = yearStart.AddYears(yearStep);
            return calendar.GetClosestBiggerDate(next);
        }

        return calendar.GetClosestSmallerDate(DateTime.MaxValue);
    }

    private static IList<double> GetMinorTicks(IDiscontinuousDateTimeCalendar calendar, IRange range, DateTime nextMajor, DateTime currentMajor, int minorTickCount)
    {
        var ticks = new List<double>();

        // Step is measured in calendar-open time, so minor ticks space out over open days only and
        // skip closed ones.
        double step = (calendar.GetDiffBetweenValues(DateTime.MinValue, nextMajor, true) - calendar.GetDiffBetweenValues(DateTime.MinValue, currentMajor, true)) / minorTickCount;

        // Starts at 1 and stops before minorTickCount, so neither major tick is repeated as a
        // minor tick.
        for (int i = 1; i < minorTickCount; i++)
        {
            DateTime date = calendar.GetValueByOffset(currentMajor, step * i);

            if (date >= range.Min.ToDateTime() && range.Max.ToDateTime() >= date)
            {
                ticks.Add(IComparableExtensions.ToDouble(date));
            }
        }

        return ticks;
    }

    private static int CountSkippedYearGroups(IDiscontinuousDateTimeCalendar calendar, int yearStep, DateTime date)
    {
        var skippedGroups = new List<int>();

        foreach (DateTime skipDate in calendar.SkipDates)
        {
            // Stops at the first skip date at or after the date; this relies on SkipDates being in
            // ascending order.
            if (skipDate >= date)
            {
                break;
            }

            var matcher = new YearMatcher();
            matcher.Year = (int)ValueSwapper.RoundDownToMultiple(skipDate.Year, yearStep);

            // Each year group is checked only once, even if it holds many skip dates.
            if (!skippedGroups.All(matcher.DiffersFromYear))
            {
                continue;
            }

            bool hasOpenDay = false;

            // A group counts as skipped only when no day in it is open; the scan exits as soon as
            // one open day is found.
            for (int year = matcher.Year; year < matcher.Year + yearStep && calendar.SkipDates.LastOrDefault().Year <= year; year++)
            {
                for (int month = 1; month <= 12; month++)
                {
                    DateTime monthStart = new DateTime(year, month, 1);
                    int daysInMonth = DateTime.DaysInMonth(monthStart.Year, monthStart.Month);

                    for (int day = 1; day <= daysInMonth; day++)
                    {
                        DateTime current = new DateTime(year, month, day);
                        if (!calendar.IsDayInGap(current))
                        {
                            hasOpenDay = true;
                            break;
                        }
                    }

                    if (hasOpenDay)
                    {
                        break;
                    }
                }

                if (hasOpenDay)
                {
                    break;
                }
            }

            if (!hasOpenDay)
            {
                skippedGroups.Add(matcher.Year);
            }
        }

        return skippedGroups.Count;
    }

    private sealed class YearMatcher
    {
        public int Year;

        internal bool DiffersFromYear(int year)
        {
            return year != Year;
        }
    }
}
