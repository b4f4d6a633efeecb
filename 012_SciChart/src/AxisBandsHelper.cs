using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// The bands of a discontinuous DateTime axis: the calendar's tick values of the visible range
/// (the bottom scale), the values a step coarser (the top scale), and the number of the band a
/// value falls in, by whose parity bands are shaded and labels culled.
/// </summary>
internal static class AxisBandsHelper
{
    private static readonly double[] BandLimits =
    {
        DiscontinuousTickCalculator.SmallRangeLimit, DiscontinuousTickCalculator.WeekRangeLimit, DiscontinuousTickCalculator.MonthRangeLimit,
        DiscontinuousTickCalculator.YearRangeLimit, DiscontinuousTickCalculator.FourYearRangeLimit,
    };

    private static readonly double HourDensity = TimeSpan.FromHours(1).Ticks;

    /// <summary>
    /// The business days of the axis' calendar in its visible range; 0 without an axis.
    /// </summary>
    public static double GetVisibleBandRatio(DiscontinuousDateTimeAxis axis)
    {
        return axis?.Calendar == null || axis.VisibleRange == null ? 0d : GetBusinessDays(axis.Calendar, axis.VisibleRange);
    }

    public static IList<double> GetBandValues(IDiscontinuousDateTimeCalendar calendar, IRange<double> visibleRange, int maxTicks, int detailLevel)
    {
        return DiscontinuousTickCalculator.GetTickValues(calendar, visibleRange, maxTicks, HourDensity, detailLevel, false);
    }

    /// <summary>
    /// The values of the bands of the next coarser kind (days for hours, weeks for days...) in
    /// the visible range.
    /// </summary>
    public static IList<double> GetAdaptiveBandValues(IDiscontinuousDateTimeCalendar calendar, IRange<double> visibleRange, int maxTicks, int detailLevel)
    {
        return GetBandValues(calendar, GetCoarserRange(calendar, visibleRange), maxTicks, detailLevel).Where(value => value >= visibleRange.Min && value <= visibleRange.Max).ToList();
    }

    public static decimal GetBandSpacing(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, int maxAutoTicks, double majorDelta, double value)
    {
        return DiscontinuousTickCalculator.GetTickSpacing(calendar, visibleRange, maxAutoTicks, majorDelta, value);
    }

    public static decimal GetAdaptiveBandSpacing(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, int maxAutoTicks, double majorDelta, double value)
    {
        return GetBandSpacing(calendar, GetCoarserRange(calendar, visibleRange.AsDoubleRange()), maxAutoTicks, majorDelta, value);
    }

    /// <summary>
    /// The number of the band of the frequency that the value falls in (hours, days, weeks,
    /// months or years since the start of the calendar), or of the calendar's bands for Auto.
    /// </summary>
    public static decimal GetBandSpacingForFrequency(AxisBandsFrequency frequency, IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, int maxAutoTicks, int minorsPerMajor, double value)
    {
        if (frequency == AxisBandsFrequency.Auto)
        {
            return GetBandSpacing(calendar, visibleRange, maxAutoTicks, HourDensity, value);
        }

        var date = value.ToDateTime();
        switch (frequency)
        {
            case AxisBandsFrequency.Hourly:
                return date.Ticks / TimeSpan.TicksPerHour;
            case AxisBandsFrequency.Daily:
                return date.Ticks / TimeSpan.TicksPerDay;
            case AxisBandsFrequency.Weekly:
                return date.Ticks / TimeSpan.TicksPerDay / 7;
            case AxisBandsFrequency.Monthly:
                return date.Year * 12 + date.Month;
            default:
                return date.Year;
        }
    }

    /// <summary>
    /// Where the bands of the frequency begin in the visible range: the first business time of
    /// each hour, day, week, month or year.
    /// </summary>
    public static IList<double> GetBandsForFrequency(AxisBandsFrequency frequency, IDiscontinuousDateTimeCalendar calendar, DoubleRange visibleRange, int maxAutoTicks, int minorsPerMajor)
    {
        if (frequency == AxisBandsFrequency.Auto)
        {
            return GetBandValues(calendar, visibleRange, maxAutoTicks, 0);
        }

        var values = new List<double>();
        var min = visibleRange.Min.ToDateTime();
        var max = visibleRange.Max.ToDateTime();
        for (var start = GetPeriodStart(frequency, min); start <= max; start = GetNextPeriodStart(frequency, start))
        {
            var first = calendar.GetClosestBiggerDate(start).ToDouble();
            if (first >= visibleRange.Min && first <= visibleRange.Max && (values.Count == 0 || values[values.Count - 1] < first))
            {
                values.Add(first);
            }
        }
        return values;
    }

    private static DateTime GetPeriodStart(AxisBandsFrequency frequency, DateTime date)
    {
        switch (frequency)
        {
            case AxisBandsFrequency.Hourly:
                return date.Date.AddHours(date.Hour);
            case AxisBandsFrequency.Daily:
                return date.Date;
            case AxisBandsFrequency.Weekly:
                return date.Date.AddDays(-(int)date.DayOfWeek);
            case AxisBandsFrequency.Monthly:
                return new DateTime(date.Year, date.Month, 1);
            default:
                return new DateTime(date.Year, 1, 1);
        }
    }

    private static DateTime GetNextPeriodStart(AxisBandsFrequency frequency, DateTime start)
    {
        switch (frequency)
        {
            case AxisBandsFrequency.Hourly:
                return start.AddHours(1);
            case AxisBandsFrequency.Daily:
                return start.AddDays(1);
            case AxisBandsFrequency.Weekly:
                return start.AddDays(7);
            case AxisBandsFrequency.Monthly:
                return start.AddMonths(1);
            default:
                return start.AddYears(1);
        }
    }

    private static double GetBusinessDays(IDiscontinuousDateTimeCalendar calendar, IRange range)
    {
        return calendar.GetDiffBetweenValues(range.Min.ToDateTime(), range.Max.ToDateTime(), false) / GetBusinessDayLength(calendar);
    }

    private static double GetBusinessDayLength(IDiscontinuousDateTimeCalendar calendar)
    {
        return calendar.BusinessHours.Sum(hours => hours.Diff.ToDouble());
    }

    /// <summary>
    /// The range from the visible start that is just long enough, in business days, for the
    /// calendar to lay out the next coarser kind of band.
    /// </summary>
    private static DoubleRange GetCoarserRange(IDiscontinuousDateTimeCalendar calendar, IRange<double> visibleRange)
    {
        var days = GetBusinessDays(calendar, visibleRange);
        var limit = BandLimits.FirstOrDefault(l => l > days);
        if (limit <= 0)
        {
            return new DoubleRange(visibleRange.Min, visibleRange.Max);
        }
        var end = calendar.GetValueByOffset(visibleRange.Min.ToDateTime(), limit * GetBusinessDayLength(calendar));
        return new DoubleRange(visibleRange.Min, Math.Max(visibleRange.Max, end.ToDouble()));
    }
}
