/*
 * Checks the three skip collections of a discontinuous date-time calendar and throws
 * InvalidOperationException at the first rule broken. A calendar that passes has non-null
 * collections, distinct skipped weekdays, time-of-day ranges within 0 to 24 hours with Max above
 * Min, and skip dates in ascending order. DiscontinuousDateTimeAxis calls ValuesFromCalendar while
 * coercing its Calendar property, so a failing calendar makes that property set throw.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes.DiscontinuousAxis
{
    internal static class CalendarSkipValidator
    {
        /// <summary>
        /// Holds the calendar passed to the latest ValuesFromCalendar call; it is shared by all
        /// callers and read only within that call.
        /// </summary>
        private static IDiscontinuousDateTimeCalendar _calendar;

        /// <summary>
        /// Runs the checks in a fixed order: weekdays, then time ranges, then dates. The value must
        /// not be null, since its properties are read directly.
        /// </summary>
        public static void ValuesFromCalendar(IDiscontinuousDateTimeCalendar value)
        {
            _calendar = value;

            // values from calendar should be retrieved even if they are NULL (they could have been changed by user)
            ValuesFromCalendarDaysOfWeek(_calendar.SkipDaysInWeek);
            ValuesFromCalendarTimeSpanRange(_calendar.SkipDayTimeRange);
            ValuesFromCalendarDaysOfMonth(_calendar.SkipDates);
        }

        private static void ValuesFromCalendarDaysOfWeek(ObservableCollection<DayOfWeek> source)
        {
            if (source != null)
            {
                ValuesFromCalendarDaysOfWeekMustBeDistinct(source);
            }
            else
            {
                throw new InvalidOperationException("SkipDaysInWeek Collection must not be set to NULL.");
            }
        }

        private static void ValuesFromCalendarDaysOfWeekMustBeDistinct(ObservableCollection<DayOfWeek> source)
        {
            // Compares the count with the count of distinct values, so {Saturday, Sunday,
            // Saturday} gives 3 against 2 and throws, while an empty collection passes.
            if (source.Count != source.Distinct().Count())
            {
                throw new InvalidOperationException("SkipDaysInWeek Collection must not contain duplicated items.");
            }
        }

        private static void ValuesFromCalendarTimeSpanRange(ObservableCollection<TimeSpanRange> source)
        {
            if (source == null)
            {
                throw new InvalidOperationException("SkipTimeInDay Collection must not be set to NULL.");
            }

            ValuesFromCalendarTimeSpanRangeMustBeInDay(source);

            ValuesFromCalendarTimeSpanRangeMustContainTheSameItems(source);
        }

        private static void ValuesFromCalendarTimeSpanRangeMustBeInDay(ObservableCollection<TimeSpanRange> source)
        {
            // Both bounds are inclusive, so a range of 22:00 to 24:00 passes, while a negative
            // TimeSpan or one past 24 hours fails.
            if (source.Any(range => range.Min < new TimeSpan(0, 0, 0) || range.Min > new TimeSpan(24, 0, 0) || // Min must in a day
                                    range.Max < new TimeSpan(0, 0, 0) || range.Max > new TimeSpan(24, 0, 0))) // Max must in a day
            {
                throw new InvalidOperationException("Time in day should be in range of 00:00 - 23:59.");
            }
        }

        private static void ValuesFromCalendarTimeSpanRangeMustContainTheSameItems(ObservableCollection<TimeSpanRange> source)
        {
            // Correct time range should be in form A-B, A<B, else throw exception
            // Note, that A could be greater than previous B.
            for (int i = 0; i < source.Count; i++)
            {
                // Equal ends are rejected too, so 09:00 to 09:00 throws. Ranges are checked one by
                // one and never against each other.
                if (source[i].Max <= source[i].Min)
                {
                    throw new InvalidOperationException("Time in day should be in range (00:00 <= 00:00) - (00:00 <= 00:00).");
                }
            }
        }

        private static void ValuesFromCalendarDaysOfMonth(ObservableCollection<DateTime> source)
        {
            if (source != null)
            {
                ValuesFromCalendarMustBeSorted(source);
            }
            else
            {
                throw new InvalidOperationException("SkipDates Collection must not be set to NULL.");
            }
        }

        private static void ValuesFromCalendarMustBeSorted(ObservableCollection<DateTime> source)
        {
            // Sorts a copy and compares it element by element with the original, so repeated dates
            // still pass while any later date placed before an earlier one throws.
            if (!source.OrderBy(datetime => datetime).SequenceEqual(source))
            {
                throw new InvalidOperationException("SkipDates Collection must be sorted.");
            }
        }
    }
}
