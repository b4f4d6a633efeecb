/*
 * Builds tick positions and labels for a date axis whose calendar leaves out non-business time.
 * GetTickValues moves the range start back one business day and hands the range to
 * GenerateTickValues. That method walks calendar days, skips gap days, and keeps a running day
 * start that moves ahead one business day for each day kept. Each kept day adds either its start
 * or the ticks inside it, as doubles. FormatLabel and GetBusinessHoursRatio work from the same
 * calendar but are not called here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal class CalendarTickHelper
{
    public static IList<double> GetTickValues(IDiscontinuousDateTimeCalendar calendar, IRange range, int ticksCount, bool onlyDayTicks)
    {
        var minDate = GetPreviousDayStart(calendar, range.Min.ToDateTime()); var maxDate = range.Max.ToDateTime(); var dateRange = new DateRange(minDate, maxDate);
        // Day or intraday ticks are produced as the onlyDayTicks argument selects. The range
        // start is first moved back one trading day so a tick before the visible start can be
        // placed.
        return GenerateTickValues(calendar, dateRange, ticksCount, onlyDayTicks);
    }

    public static IList<double> GenerateTickValues(IDiscontinuousDateTimeCalendar calendar, IRange range, int ticksCount, bool onlyDayTicks)
    {
        // closeDate is the first business moment at or after midnight of minDate.
        var points = new List<double>(); var minDate = range.Min.ToDateTime(); var closeDate = GetFirstDayStart(calendar, minDate); var maxDate = range.Max.ToDateTime();
        for (var day = minDate.Date; day <= maxDate.Date; day = day.AddDays(1))
        {
            if (!calendar.IsDayInGap(day))
            {
                // One business day is the summed length of all BusinessHours sessions, applied as
                // an offset in business time rather than clock time.
                var nextCloseDate = GetNextDayStart(calendar, closeDate);
                // Intraday mode fills the span from closeDate to nextCloseDate; day mode drops any
                // day start outside the range.
                if (!onlyDayTicks)
                    points.AddRange(GenerateIntradayTicks(calendar, range, nextCloseDate, closeDate, ticksCount));
                else if (closeDate >= minDate && closeDate <= maxDate)
                    points.Add(closeDate.ToDouble());
                closeDate = nextCloseDate;
                // Stopping here keeps AddDays(1) from running past DateTime.MaxValue, which would
                // throw.
                if (day.Date == DateTime.MaxValue.Date)
                    return points;
            }
        }

        return points;
    }

    private static DateTime GetPreviousDayStart(IDiscontinuousDateTimeCalendar calendar, DateTime date)
    {
        // The negated session total, offset from the closest smaller date, steps back exactly one
        // business day.
        var countOfBusinessHours = -calendar.BusinessHours.Sum(hours => hours.Diff.ToDouble()); var closestSmallerDate = calendar.GetClosestSmallerDate(date);
        return calendar.GetValueByOffset(closestSmallerDate, countOfBusinessHours);
    }

    private static DateTime GetFirstDayStart(IDiscontinuousDateTimeCalendar calendar, DateTime date)
    {
        return calendar.GetClosestBiggerDate(date.Date);
    }

    private static DateTime GetNextDayStart(IDiscontinuousDateTimeCalendar calendar, DateTime date)
    {
        return calendar.GetValueByOffset(date, calendar.BusinessHours.Sum(hours => hours.Diff.ToDouble()));
    }

    public static decimal GetBusinessHoursRatio(IDiscontinuousDateTimeCalendar calendar, IRange range, double value)
    {
        var countOfBusinessHours =
            calendar.BusinessHours.Sum(
                hours =>
                    hours
                        .Diff.ToDouble());
        var dateValue = value.ToDateTime();
        var countOfVisibleBusinessHours = calendar.GetDiffBetweenValues(DateTime.MinValue, dateValue, true);
        // The int cast truncates to whole business days: 30 units of business time at 8 units a
        // day gives 3.
        var countOfVisibleBars = (decimal) (int) (countOfVisibleBusinessHours/countOfBusinessHours);
        return countOfVisibleBars;
    }

    public static string FormatLabel(IDiscontinuousDateTimeCalendar calendar, DateTime date)
    {
        // The first business moment of the year, the start of a business day, and any other time
        // each get their own format.
        var isFirstDayOfYear = date == calendar.GetClosestBiggerDate(new DateTime(date.Year, 1, 1));
        if (isFirstDayOfYear)
        {
            var textFormatForDto = date.ToString(StringResources.GetString(31951)); return textFormatForDto;
        }

        if (date == calendar.GetClosestBiggerDate(new DateTime(date.Year, date.Month, date.Day)))
        {
            var textFormatForDto = date.ToString(StringResources.GetString(31952)); return textFormatForDto;
        }

        {
            var textFormatForDto = date.ToString(StringResources.GetString(31966)); return textFormatForDto;
        }
    }

    private static IList<double> GenerateIntradayTicks(IDiscontinuousDateTimeCalendar calendar, IRange range, DateTime nextDayStart, DateTime dayStart, int ticksCount)
    {
        // The step is the day's business length divided by ticksCount; the loop runs from 1 to
        // ticksCount - 1, so both day boundaries are left out. With 8 units and ticksCount 4,
        // ticks fall at 2, 4 and 6.
        var ticks = new List<double>(); var partOfDayStep = ((calendar.GetDiffBetweenValues(DateTime.MinValue, nextDayStart, true) - calendar.GetDiffBetweenValues(DateTime.MinValue, dayStart, true)))/ticksCount;
        for (var stepIndex = 1; stepIndex < ticksCount; stepIndex++)
        {
            var tickDate = calendar.GetValueByOffset(dayStart, partOfDayStep*stepIndex);
            if (tickDate >= range.Min.ToDateTime() && range.Max.ToDateTime() >= tickDate)
                ticks.Add(tickDate.ToDouble());
        }

        return ticks;
    }
}
