/*
 * Picks one of six helpers to make ticks, labels or tick spacing for a discontinuous DateTime
 * axis, based on how long the visible range is. Each of the three methods turns the range ends
 * into DateTime values and asks the calendar for the difference between them. It divides that
 * difference by the summed Diff of the calendar's BusinessHours entries. It then walks the same
 * ladder of limits to choose the helper. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SciChart.Charting.Numerics.Calendars;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Chooses the tick generation strategy for a discontinuous DateTime axis by the length of the visible range in business days
/// </summary>
internal static class DiscontinuousTickCalculator
{
    /// <summary>
    /// These are exclusive upper limits on the quotient for each branch. A quotient below 4 picks
    /// the first helper, 4 up to but not including 14 picks the second, and so on; 1460 or more
    /// reaches the last. All three methods read these constants, so ticks, labels and spacing for
    /// one range come from the same helper only while their ladders stay alike.
    /// </summary>
    internal const int SmallRangeLimit = 4;
    internal const int WeekRangeLimit = 14;
    internal const int MonthRangeLimit = 31;
    internal const int YearRangeLimit = 365;
    internal const int FourYearRangeLimit = 1460;

    /// <summary>
    /// Gets the major tick values for double-encoded DateTime. Auto-chooses the level of detail
    /// </summary>
    /// <param name="calendar">The calendar.</param>
    /// <param name="visibleRange">The visible range.</param>
    /// <param name="precision">The precision.</param>
    /// <param name="densityFactor">The density factor.</param>
    /// <param name="detailLevel">The detail level.</param>
    /// <param name="includeBounds">The bounds flag.</param>
    /// <returns></returns>
    public static IList<double> GetTickValues(IDiscontinuousDateTimeCalendar calendar, IRange<double> visibleRange, int precision, double densityFactor, int detailLevel, bool includeBounds)
    {
        IList<double> result;
        var visibleRangeDiff = calendar
                                .GetDiffBetweenValues(
                                    visibleRange.Min.ToDateTime(),
                                    visibleRange.Max.ToDateTime(),
                                    false);

        // For example, a difference of 26 over a sum of 6.5 gives 4.0, which is not below
        // SmallRangeLimit and so goes to the second branch. The divisor is a double, so an empty
        // BusinessHours set does not throw. A positive difference over zero gives positive
        // infinity and zero over zero gives NaN, and both fail every comparison below and land in
        // the last branch.
        var dayDiffBetweenCoords = visibleRangeDiff / calendar.BusinessHours.Sum(sellavex => sellavex.Diff.ToDouble());
        if (dayDiffBetweenCoords < SmallRangeLimit)
        {
            // densityFactor is passed on only in this branch.
            result = DiscontinuousAxisTicks.GetTickValuesSkippingDays(calendar, visibleRange, densityFactor, detailLevel, includeBounds);
        }
        else if (dayDiffBetweenCoords < WeekRangeLimit)
        {
            result = CalendarTickHelper.GenerateTickValues(calendar, visibleRange, detailLevel, includeBounds);
        }
        else if (dayDiffBetweenCoords < MonthRangeLimit)
        {
            result = WeekTickGenerator.GetWeekTickValues(calendar, visibleRange, detailLevel, includeBounds);
        }
        else if (dayDiffBetweenCoords < YearRangeLimit)
        {
            result = MonthTickGenerator.CollectMonthlyValues(calendar, visibleRange, detailLevel, includeBounds);
        }
        else if (dayDiffBetweenCoords < FourYearRangeLimit)
        {
            result = QuarterTickGenerator.GenerateQuarterlyTicks(calendar, visibleRange, detailLevel, includeBounds);
        }
        else
        {
            // This is the only branch that uses precision.
            result = DiscontinuousDateTicks.GetTickValues(calendar, precision, visibleRange, detailLevel, includeBounds);
        }

        return result;
    }

    /// <summary>
    /// Returns a human readable label in DateTime format for the given value.
    /// </summary>
    /// <param name="calendar">The calendar.</param>
    /// <param name="visibleRange">The visible range.</param>
    /// <param name="dt">The value to format.</param>
    public static string GetLabelFormat(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, DateTime dt)
    {
        // The measurement repeats the one in GetTickValues, so the label helper matches the tick
        // helper for the same range; dt plays no part in choosing the branch.
        var visibleRangeDiff = calendar
                                .GetDiffBetweenValues(
                                    visibleRange.Min.ToDateTime(),
                                    visibleRange.Max.ToDateTime(),
                                    false);

        string result;
        var dayDiffBetweenCoords = visibleRangeDiff / calendar.BusinessHours.Sum(sellavex => sellavex.Diff.ToDouble());
        if (dayDiffBetweenCoords < SmallRangeLimit)
        {
            result = DiscontinuousAxisTicks.FormatDateLabel(calendar, dt);
        }
        else if (dayDiffBetweenCoords < WeekRangeLimit)
        {
            result = CalendarTickHelper.FormatLabel(calendar, dt);
        }
        else if (dayDiffBetweenCoords < MonthRangeLimit)
        {
            result = WeekTickGenerator.FormatCalendarLabel(calendar, dt);
        }
        else if (dayDiffBetweenCoords < YearRangeLimit)
        {
            result = MonthTickGenerator.FormatMonthLabel(calendar, dt);
        }
        else if (dayDiffBetweenCoords < FourYearRangeLimit)
        {
            result = QuarterTickGenerator.FormatQuarterLabel(calendar, dt);
        }
        else
        {
            result = DiscontinuousDateTicks.FormatLabel(calendar, dt);
        }

        return result;
    }

    /// <summary>
    /// Gets the tick spacing for the visible range
    /// </summary>
    /// <param name="calendar">The calendar.</param>
    /// <param name="visibleRange">The visible range.</param>
    /// <param name="precision">The precision.</param>
    /// <param name="densityFactor">The density factor.</param>
    /// <param name="detailLevel">The detail level.</param>
    public static decimal GetTickSpacing(IDiscontinuousDateTimeCalendar calendar, IRange visibleRange, int precision, double densityFactor, double detailLevel)
    {
        decimal result;
        var visibleRangeDiff = calendar
                                .GetDiffBetweenValues(
                                    visibleRange.Min.ToDateTime(),
                                    visibleRange.Max.ToDateTime(),
                                    false);

        // Same quotient and ladder as the other two methods; here detailLevel arrives as a double
        // and each helper's result is stored as a decimal.
        var dayDiffBetweenCoords = visibleRangeDiff / calendar.BusinessHours.Sum(sellavex => sellavex.Diff.ToDouble());
        if (dayDiffBetweenCoords < SmallRangeLimit)
        {
            result = DiscontinuousAxisTicks.CountTicksBetween(calendar, visibleRange, densityFactor, detailLevel);
        }
        else if (dayDiffBetweenCoords < WeekRangeLimit)
        {
            result = CalendarTickHelper.GetBusinessHoursRatio(calendar, visibleRange, detailLevel);
        }
        else if (dayDiffBetweenCoords < MonthRangeLimit)
        {
            result = WeekTickGenerator.GetWeekIndex(calendar, visibleRange, detailLevel);
        }
        else if (dayDiffBetweenCoords < YearRangeLimit)
        {
            result = MonthTickGenerator.GetMonthIndex(calendar, visibleRange, detailLevel);
        }
        else if (dayDiffBetweenCoords < FourYearRangeLimit)
        {
            result = QuarterTickGenerator.GetQuarterIndex(calendar, visibleRange, detailLevel);
        }
        else
        {
            // precision reaches only this branch and densityFactor only the first.
            result = DiscontinuousDateTicks.CalculateYearFraction(calendar, visibleRange, precision, detailLevel);
        }

        return result;
    }
}
