/*
 * Rounds dates up to the next boundary of an axis tick interval and tests whether a date already
 * sits on one. CeilToInterval takes the first calendar unit the span divides evenly, checking
 * years, then half years, quarters and months. It snaps the date to the first day of the next
 * period of that unit. Any other span rounds the raw tick count through MathHelpers.CeilingToStep.
 * The month tables hold the first month of each period, with 13 standing for January of the
 * following year, and GetValidDateFromMonths folds such month numbers into a real date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Core.Extensions;

internal static class DateAxisMath
{
    private static readonly List<int> _quarterStart;

    private static readonly List<int> _halfYearStart;

    private static readonly List<int> _bimesterStart;

    private static readonly TimeSpan _yearSpan;

    private static readonly TimeSpan _biannualSpan;

    private static readonly TimeSpan _quarterSpan;

    private static readonly TimeSpan _monthlySpan;

    static DateAxisMath()
    {
        // Each list ends with 13, so a search for the period after a month in the last period
        // still finds an entry.
        _quarterStart = new List<int> { 1, 4, 7, 10, 13 };
        _halfYearStart = new List<int> { 1, 7, 13 };
        _bimesterStart = new List<int> { 1, 3, 5, 7, 9, 11, 13 };
        _yearSpan = TimeSpanExtensions.FromYears(1);
        _biannualSpan = TimeSpanExtensions.FromMonths(6);
        _quarterSpan = TimeSpanExtensions.FromMonths(3);
        _monthlySpan = TimeSpanExtensions.FromMonths(1);
    }

    /// <summary>
    /// Max returns the later of the two dates and Min the earlier; when the dates are equal, the
    /// second argument is returned.
    /// </summary>
    internal static DateTime Max(DateTime date, DateTime max)
    {
        return date.Ticks <= max.Ticks ? 
            max : 
            date;
    }

    internal static DateTime Min(DateTime date, DateTime min)
    {
        return date.Ticks >= min.Ticks ? 
            min : 
            date;
    }

    internal static bool IsOnInterval(DateTime dateTime, TimeSpan timeSpan)
    {
        // This is zero when the span is a whole number of years, so any 1 January counts as on the
        // interval.
        var ticks = timeSpan.Ticks % _yearSpan.Ticks;

        if (ticks == 0)
        {
            switch (dateTime)
            {
                case { Day: 1, Month: 1 }:
                    return true;
            }
        }

        if (timeSpan.Ticks % _monthlySpan.Ticks == 0 && dateTime.Day == 1)
        {
            return true;
        }

        // CeilToInterval returns a date that is already on a boundary unchanged, so equality means
        // the date is on the interval.
        var date = CeilToInterval(dateTime, timeSpan);

        return date.Equals(dateTime);
    }

    internal static DateTime CeilToInterval(DateTime dateTime, TimeSpan timeSpan)
    {
        // A span divisible by several units is handled by the first matching branch.
        if (timeSpan.IsDivisibleBy(_yearSpan))
        {
            var years = timeSpan.Ticks / _yearSpan.Ticks;

            switch (dateTime)
            {
                // 1 January is returned unchanged only when MathHelpers.AreClose accepts the year
                // against the span's year count; every other date goes on to compute a later year.
                case { Day: 1, Month: 1 } when MathHelpers.AreClose(dateTime.Year, years):
                    return dateTime;
            }

            var year = (int)MathHelpers.CeilingToStep(dateTime.Year + 1, years);

            return new DateTime(year, 1, 1);
        }

        if (timeSpan.IsDivisibleBy(_biannualSpan))
        {
            if (dateTime.Day == 1 && _halfYearStart.Contains(dateTime.Month))
            {
                return dateTime;
            }

            // For example, 15 March gives 7, which is 1 July; 20 August gives 13, which is 1
            // January of the next year.
            var month = dateTime.Month < 7 ? 7 : 13;

            return GetValidDateFromMonths(dateTime.Year, month);
        }

        if (timeSpan.IsDivisibleBy(_quarterSpan))
        {
            if (dateTime.Day == 1 && _quarterStart.Contains(dateTime.Month))
            {
                return dateTime;
            }

            // For example, 2 April gives 7, which is 1 July; 5 November gives 13, which is 1
            // January of the next year.
            var month = dateTime.Month < 4 ?
                4 : 
                dateTime.Month < 7 ? 
                    7 : 
                    dateTime.Month < 10 ? 
                        10 : 
                        13;

            return GetValidDateFromMonths(dateTime.Year, month);
        }

        if (timeSpan.IsDivisibleBy(_monthlySpan))
        {
            // Any first of the month is kept, whatever the number of months in the span.
            if (dateTime.Day == 1)
            {
                return dateTime;
            }

            // Integer division, so the month count drops any part of a month.
            var monthsCount = (int)(timeSpan.Ticks / _monthlySpan.Ticks);

            var month = (int)MathHelpers.CeilingToStep(dateTime.Month + 1, monthsCount);

            return GetValidDateFromMonths(dateTime.Year, month);
        }

        return new DateTime(
            (long)MathHelpers.CeilingToStep(dateTime.Ticks, timeSpan.Ticks));
    }

    /// <summary>
    /// For example, (2023, 13) becomes 1 January 2024; the loop also handles month numbers above
    /// 24.
    /// </summary>
    private static DateTime GetValidDateFromMonths(int year, int month)
    {
        while (month > 12)
        {
            month -= 12;

            ++year;
        }

        return new DateTime(year, month, 1);
    }

    private static DateTime GetDivisibleDateFromYears(DateTime dateTime, decimal span)
    {
        var day = dateTime.Day;
        var month = dateTime.Month;
        var year = dateTime.Year;

        const int beginDay = 1;
        const int beginMonth = 1;

        // Stepping back a year lets a 1 January that is already on the step be kept. With span 5,
        // 1 January 2025 gives 2024, leftover 4, and the result is 2025. 3 March 2023 gives
        // leftover 3 and a result of 1 January 2025.
        if (day == beginDay && month == beginMonth)
        {
            --year;
        }

        var leftover = year % (int)span;

        year += (int)span - leftover;

        return new DateTime(year, 1, 1);
    }

    private static DateTime GetDivisibleDateFromMonths(DateTime dateTime, decimal span)
    {
        var monthsSpan = (int)span;
        var year = dateTime.Year;
        var month = dateTime.Month;
        var day = dateTime.Day;

        if (monthsSpan == 1)
        {
            if (day == 1)
            {
                return dateTime;
            }

            // Any month % 1 is 0, so this moves to the next month; 15 November becomes 1 December.
            var leftover = month % (int)span;

            month += leftover + 1;
        }
        else
        {
            var list = _bimesterStart;

            if (monthsSpan == 2)
            {
                list = _bimesterStart;
            }

            if (monthsSpan == 3)
            {
                list = _quarterStart;
            }

            if (monthsSpan == 6)
            {
                list = _halfYearStart;
            }

            // This picks the next period start after the current month. On a first day it steps
            // back one span, so 1 April with a span of 3 gives 7 - 3 = 4, which is 1 April.
            month = list.First(x => x > dateTime.Month);

            if (day == 1)
            {
                month -= monthsSpan;
            }
        }

        if (month > 12)
        {
            month -= 12;

            ++year;
        }

        month = MathHelpers.MedianInt(month, 1, 12);

        return new DateTime(year, month, 1);
    }

    private static DateTime GetDivisibleDateFromWeek(DateTime dateTime, decimal span)
    {
        var dayOfWeek = dateTime.DayOfWeek;

        const int monday = 1;

        if ((int) dayOfWeek == monday)
        {
            return dateTime;
        }

        // This counts the days forward to Monday: a Sunday adds 1 and a Tuesday adds 6. The result
        // is taken at midnight, while a date already on Monday keeps its time of day.
        var mondayDate = dateTime.AddDays((8 - (int) dateTime.DayOfWeek) % 7);

        return mondayDate.Date;
    }

    private static DateTime GetDivisibleDateFromDays(DateTime dateTime, decimal span)
    {
        // The span is converted to ticks and rounded the same way as the fallback in
        // CeilToInterval.
        var dateSpan = TimeSpan.FromDays((double) span);

        return new DateTime(
            (long)MathHelpers.CeilingToStep(dateTime.Ticks, dateSpan.Ticks));
    }

    private static DateTime GetDivisibleDateFromSeconds(DateTime dateTime, decimal span)
    {
        var dateSpan = TimeSpan.FromSeconds((double)span);

        return new DateTime(
            (long)MathHelpers.CeilingToStep(dateTime.Ticks, dateSpan.Ticks));
    }
}
