/*
 * Builds tick positions for a discontinuous date-time axis and numbers its periods, where a week
 * is one of four slices of a month starting on days 1, 8, 15 and 22, the last running to month
 * end. The tick generators snap a start date to a Monday or a slice start, then step to the next
 * period until the visible maximum, passing each date through the calendar's GetClosestBiggerDate.
 * GetWeekIndex turns a date into a running slice number, less the slices the calendar skips
 * entirely, and FormatCalendarLabel picks a format by whether a date opens a year or a month.
 */
using System.Collections.Generic;
using System.Linq;
using SciChart.Data.Model;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Core.Extensions;
using DoubleExtensions = SciChart.Core.Extensions.DoubleExtensions;
using System;

// ReSharper disable once CheckNamespace
internal static class WeekTickGenerator
{
    public static IList<double> GetDayTickValues(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange)
    {
        var start = visibleRange.Min.ToDateTime();
        var end = visibleRange.Max.ToDateTime();

        // Starts at the Monday on or before the range minimum, so this first tick may fall before
        // start; it is added before the loop whatever the range.
        DateTime current = MoveToMonday(calendar, start);

        var result = new List<double>();
        result.Add(current.ToDouble());

        // next is taken before the range check so the walk advances past weeks outside the range;
        // the loop ends once current passes end.
        while (current <= end)
        {
            var next = MoveToNextWeek(calendar, current);

            if (current >= start && current <= end)
                result.Add(current.ToDouble());

            current = next;
        }

        return result;
    }

    private static DateTime MoveToMonday(IDiscontinuousDateTimeCalendar calendar, DateTime val)
    {
        // Drops the time of day before stepping back, so a Wednesday afternoon becomes that week's
        // Monday at midnight.
        var result = new DateTime(val.Year, val.Month, val.Day);

        while (result.DayOfWeek != DayOfWeek.Monday)
        {
            result = result.AddDays(-1);
        }

        result = calendar.GetClosestBiggerDate(result);

        return result;
    }

    private static DateTime MoveToNextWeek(IDiscontinuousDateTimeCalendar calendar, DateTime current)
    {
        // Snapping again first means a date the calendar moved off Monday still steps from its own
        // week's Monday.
        var result = MoveToMonday(calendar, current);

        result = result.AddDays(7);
        result = calendar.GetClosestBiggerDate(result);

        return result;
    }

    private static int DaysOfTheWeekCount(DayOfWeek dayOfWeek, DateTime min, DateTime max)
    {
        var diff = max - min;
        // Example, counting Mondays in a 9-day span ending on a Wednesday: 1 whole week, 2
        // leftover days, firstWeekDayIndex 3 - 1 = 2, and 2 >= 2 adds one, giving 2.
        int countOfWholeWeeks = (int)Math.Floor(diff.TotalDays / 7);
        int countOfDays = (int)(diff.TotalDays % 7);

        // How many days back from max the last matching weekday lies, wrapped into 0 to 6.
        int firstWeekDayIndex = (int)max.DayOfWeek - (int)dayOfWeek;

        if (firstWeekDayIndex < 0) firstWeekDayIndex += 7;

        int result = countOfWholeWeeks;

        if (countOfDays >= firstWeekDayIndex)
            result++;

        return result;
    }

    public static IList<double> GetWeekTickValues(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, int labelInterval, bool isVerticalAxis)
    {
        var min = visibleRange.Min.ToDateTime();
        var max = visibleRange.Max.ToDateTime();
        // Snaps min to the start of its month slice; each loop pass then covers one slice from
        // current up to next.
        var current = GetFirstDateOfTheMonth(calendar, min);

        var result = new List<double>();

        while (current <= max)
        {
            var next = GetLastDateOfTheMonth(calendar, current);

            // Horizontal axes get labelInterval evenly spaced ticks per slice; vertical axes get
            // only the slice start, and only when it is in range.
            if (!isVerticalAxis)
                result.AddRange(GetValuesOfEqualDistance(calendar, visibleRange, next, current, labelInterval));
            else
            {
                if (current >= min && current <= max)
                    result.Add(current.ToDouble());
            }
            
            current = next;
        }

        return result;
    }

    private static DateTime GetFirstDateOfTheMonth(IDiscontinuousDateTimeCalendar calendar, DateTime val)
    {
        // Day 10 gives floor(10 / 7) * 7 + 1 = 8; days 28 to 31 give 29, which starts no slice and
        // is pulled back to 22.
        int monthDay = (int)ValueSwapper.RoundDownToMultiple(val.Day, 7d) + 1;

        if (monthDay == 29)
            monthDay = 22;

        var result = new DateTime(val.Year, val.Month, monthDay);
        result = calendar.GetClosestBiggerDate(result);
        return result;
    }

    private static DateTime GetLastDateOfTheMonth(IDiscontinuousDateTimeCalendar calendar, DateTime val)
    {
        // Same rounding as GetFirstDateOfTheMonth without the 29 to 22 correction, so a start on
        // day 29 is treated as the last slice.
        var current = new DateTime(val.Year, val.Month, (int)ValueSwapper.RoundDownToMultiple(val.Day, 7d) + 1);
        var result = current.AddDays(7);

        // Slices starting on day 1, 8 or 15 end seven days later.
        if (current.Day != 22 && current.Day != 29)
            return calendar.GetClosestBiggerDate(result);

        // In the last month DateTime can hold, AddMonths(1) would throw, so the end becomes the
        // calendar's closest smaller date to DateTime.MaxValue.
        if (current.Year == DateTime.MaxValue.Year && current.Month == DateTime.MaxValue.Month)
        {
            result = DateTime.MaxValue;
            result = calendar.GetClosestSmallerDate(result);
            return result;
        }

        // Slices starting on day 22 run to the first of the next month, so the last slice spans 7
        // to 10 days.
        result = current.AddMonths(1);
        result = new DateTime(result.Year, result.Month, 1);
        result = calendar.GetClosestBiggerDate(result);
        return result;
    }

    private static IList<double> GetValuesOfEqualDistance(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, DateTime next, DateTime current, int labelInterval)
    {
        // The slice length is the difference of both dates' calendar offsets from
        // DateTime.MinValue.
        var secondsRange = calendar.GetDiffBetweenValues(DateTime.MinValue, next, true) - calendar.GetDiffBetweenValues(DateTime.MinValue, current, true);
        double stepSecondsCount = secondsRange / labelInterval;
        var result = new List<double>();
        
        // i stops at labelInterval - 1, so next itself is left to the following slice; with
        // labelInterval 2 the ticks are current and the offset halfway to next.
        for (int i = 0; i < labelInterval; i++)
        {
            var val = calendar.GetValueByOffset(current, stepSecondsCount * i);

            if (val >= visibleRange.Min.ToDateTime() && visibleRange.Max.ToDateTime() >= val)
            {
                result.Add(val.ToDouble());
            }
        }

        return result;
    }

    public static decimal GetWeekIndex(IDiscontinuousDateTimeCalendar calendar, IRange virtualRangeBeforeCompress, double xValUnCompressed)
    {
        var discreteDate = xValUnCompressed.ToDateTime();
        // Four slices per month counted from year 1; integer Day / 7 gives 0 for days 1 to 6 and 1
        // for days 7 to 13, so year 1, month 1, day 10 gives 0 + 1 + 1 = 2 before skipped slices
        // are subtracted.
        return ((discreteDate.Year - 1) * 12 + discreteDate.Month - 1) * 4 + discreteDate.Day / 7 + 1 -
                            GetNumberOfInsertedSkippedWeeks(calendar, xValUnCompressed.ToDateTime());
    }

    public static string FormatCalendarLabel(IDiscontinuousDateTimeCalendar calendar, DateTime date)
    {
        // Compares with the calendar's adjusted first day of the year, so the year format goes to
        // whatever date the calendar moves January 1 to.
        bool firstDateOfTheYear = date ==
                                            calendar.GetClosestBiggerDate(new DateTime(date.Year, 1, 1));
        string result;
        if (firstDateOfTheYear)
        {
            result = date.ToString(StringResources.GetString(31772));
        }
        else if (date == calendar.GetClosestBiggerDate(new DateTime(date.Year, date.Month, 1)))
        {
            result = date.ToString(StringResources.GetString(31771));
        }
        else
        {
            result = date.ToString(StringResources.GetString(31783));
        }

        return result;
    }

    private static int GetNumberOfInsertedSkippedWeeks(IDiscontinuousDateTimeCalendar calendar, DateTime val)
    {
        List<Tuple<int, int, int>> list = new List<Tuple<int, int, int>>();

        bool found = false;
        // The break relies on SkipDates being in ascending order; only skip dates before val are
        // counted.
        foreach (var date in calendar.SkipDates)
        {
            if (date >= val)
                break;

            int max = 0;
            // Day 10 gives (10 - 1) / 7 = 1, the slice of days 8 to 14; days 22 and later give 3
            // or 4, and both map to slice 3, days 22 to month end.
            int weekOfMonth = (date.Day - 1) / 7;

            if (weekOfMonth < 3)
                max = 7 * (weekOfMonth + 1);
            else
            {
                weekOfMonth = 3;
                max = DateTime.DaysInMonth(date.Year, date.Month);
            }

            // Each slice is scanned once; it is counted only if every one of its days is in a gap.
            if (!list.Any(e => e.Item1 == date.Year && e.Item2 == date.Month && e.Item3 == weekOfMonth))
            {
                for (int i = weekOfMonth * 7 + 1; i <= max; i++)
                {
                    var d = new DateTime(date.Year, date.Month, i);

                    if (calendar.IsDayInGap(d))
                        continue;

                    found = true;
                    break;
                }

                if (!found)
                    list.Add(new Tuple<int, int, int>(date.Year, date.Month, weekOfMonth));
            }

            // Reset so the next skip date's scan starts fresh.
            found = false;
        }

        return list.Count;
    }
}
