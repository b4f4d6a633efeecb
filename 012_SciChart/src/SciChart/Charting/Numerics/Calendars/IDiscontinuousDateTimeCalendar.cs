using System;
using SciChart.Data.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SciChart.Charting.Numerics.Calendars
{
    /// <summary>
    /// Defines an interface which represents a calendar and exposes members required for SciChart
    /// </summary>
    public interface IDiscontinuousDateTimeCalendar
    {
        /// <summary>
        /// Gets or sets the list of <see cref="TimeSpanRange"/> to skip each day
        /// </summary>
        ObservableCollection<TimeSpanRange> SkipDayTimeRange { get; set; }

        /// <summary>
        /// Gets or sets the collection of <see cref="DayOfWeek"/> to skip (e.g Saturday and Sunday are typically skipped)
        /// </summary>
        ObservableCollection<DayOfWeek> SkipDaysInWeek { get; set; }

        /// <summary>
        /// Gets or sets a collection of dates try are to be skipped e.g. 25th December Christmas day
        /// </summary>
        ObservableCollection<DateTime> SkipDates { get; set; }

        /// <summary>
        /// Returns an <see cref="IEnumerable{T}" /> of <see cref="TimeSpanRange"/> representing the business hours of the calendar in a single
        /// day. These business hours values represent the inverse of <see cref="SkipDayTimeRange"/>
        /// </summary>
        IEnumerable<TimeSpanRange> BusinessHours { get; }

        /// <summary>
        /// Returns true if the specified date/time is within a discontinuity/gap on the calendar
        /// </summary>
        /// <param name="dateTime">A <see cref="DateTime"/> struct to check</param>
        /// <returns>True if the date has been skipped. Returns false if the day has not skipped e.g. Monday - Friday</returns>
        bool IsValueInGap(DateTime dateTime);

        /// <summary>
        /// Returns true if the specified day is within a discontinued time span on the calendar, specifically if any part of the day
        /// is required. Returns false if the entire day is released and consists of no elements
        /// </summary>
        /// <param name="dateTime">A <see cref="DateTime"/> struct to check</param>
        /// <returns>True if the number of business days within the specified date is greater than zero. False otherwise</returns>
        bool IsDayInGap(DateTime dateTime);

        /// <summary>
        /// Returns the difference between two dates, accounting for elements discontinued by the calendar. 
        /// </summary>
        /// <param name="start">The earliest date</param>
        /// <param name="end">The latest date</param>
        /// <param name="includeEnd">An optional bool. If true includes the full (end) day</param>
        /// <returns>A fractional double. E.g. if start = 1/1/1999 12:00 and end = 2/1/1999 12:00 difference is 24.0</returns>
        double GetDiffBetweenValues(DateTime start, DateTime end, bool includeEnd = false);

        /// <summary>
        /// Returns the date representing the start date + offset, but accounting for dates discontinued by the calendar
        /// </summary>
        /// <param name="start">The start datetime</param>
        /// <param name="offset">An offset double. E.g. 24.5 for 24.5 days</param>
        /// <returns>A new DateTime object representing the offset</returns>
        DateTime GetValueByOffset(DateTime start, double offset);

        /// <summary>
        /// Gets the closest bigger DateTime if the <param name="dateTime"></param> is within discontinued range
        /// </summary>
        /// <param name="dateTime">An original DateTime value that potentially may be within discontinued range</param>
        /// <returns>An original <param name="dateTime"></param> if it is not within discontinued range or the next closest but bigger DateTime if the <param name="dateTime"></param> is within discontinued range </returns>
        DateTime GetClosestBiggerDate(DateTime dateTime);

        /// <summary>
        /// Gets the closest smaller DateTime if the <param name="dateTime"></param> is within discontinued range
        /// </summary>
        /// <param name="dateTime">An original DateTime value that potentially may be within discontinued range</param>
        /// <returns>An original <param name="dateTime"></param> if it is not within discontinued range or the next closest but smaller DateTime if the <param name="dateTime"></param> is within discontinued range </returns>
        DateTime GetClosestSmallerDate(DateTime dateTime);
    }
}
