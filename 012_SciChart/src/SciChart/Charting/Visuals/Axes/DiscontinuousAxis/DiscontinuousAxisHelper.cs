/*
 * Measures business time for a date axis with gaps. The constructor turns the calendar's skipped
 * weekdays, skipped dates and skipped times of day into two sets and an ordered list of
 * business-hour ranges, and no member changes them afterwards. GetDiffBetweenValues and
 * GetValueByOffset are the two directions of one count in business ticks. Both are built from
 * BusinessTicksOfDayBefore, BusinessTicksOfDay and CountBusinessDays, and AtBusinessTicks turns a
 * tick count back into a time of day. The FindClosest methods move a date that lies in a gap to
 * the nearest edge of business time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes.DiscontinuousAxis
{
    /// <summary>
    /// The time arithmetic of a calendar with gaps: the business hours of a day (the day less its
    /// skipped times), whole skipped days (weekdays and dates), and distances and offsets counted
    /// in business time only. Made again whenever the calendar's skip settings change.
    /// </summary>
    public class DiscontinuousAxisHelper
    {
        private readonly HashSet<DayOfWeek> _skipDaysInWeek;
        private readonly HashSet<DateTime> _skipDates;
        private readonly List<TimeSpanRange> _businessHours;
        private readonly long _businessTicksPerDay;
        private readonly int _businessDaysPerWeek;

        public DiscontinuousAxisHelper(IDiscontinuousDateTimeCalendar calendar)
        {
            _skipDaysInWeek = new HashSet<DayOfWeek>(calendar.SkipDaysInWeek ?? Enumerable.Empty<DayOfWeek>());
            // Skip dates are stored as their midnight, so a skip date given with a time still
            // matches every moment of that day in IsDayGap.
            _skipDates = new HashSet<DateTime>((calendar.SkipDates ?? Enumerable.Empty<DateTime>()).Select(d => d.Date));
            _businessHours = GetBusinessHours(calendar.SkipDayTimeRange ?? Enumerable.Empty<TimeSpanRange>());
            // For example, business hours of 09:00–17:00 give 8 hours of ticks, and this is the
            // length of every non-gap day.
            _businessTicksPerDay = _businessHours.Sum(r => r.Max.Ticks - r.Min.Ticks);
            // Skip dates are not subtracted here; those that fall on business weekdays are taken
            // off separately by CountSkipDatesOnBusinessWeekdays.
            _businessDaysPerWeek = 7 - _skipDaysInWeek.Count;
        }

        /// <summary>
        /// The times of a day that are not skipped, in order.
        /// </summary>
        public IEnumerable<TimeSpanRange> BusinessHours
        {
            get { return _businessHours; }
        }

        public bool IsDayGap(DateTime dateTime)
        {
            return _skipDaysInWeek.Contains(dateTime.DayOfWeek) || _skipDates.Contains(dateTime.Date);
        }

        public bool IsValueInGap(DateTime dateTime)
        {
            if (IsDayGap(dateTime))
            {
                return true;
            }
            var time = dateTime.TimeOfDay;
            // Ranges are half-open: with business hours of 09:00–17:00, 09:00 is business time and
            // 17:00 is already in the gap.
            return !_businessHours.Any(r => r.Min <= time && time < r.Max);
        }

        /// <summary>
        /// The business time from <paramref name="start"/> to <paramref name="end"/> in ticks;
        /// negative when end comes first. With <paramref name="includeEnd"/> an end that is itself
        /// business time counts one tick more.
        /// </summary>
        public double GetDiffBetweenValues(DateTime start, DateTime end, bool includeEnd = false)
        {
            if (end < start)
            {
                // Swapping the arguments leaves the forward arithmetic below as the only case to
                // handle.
                return -GetDiffBetweenValues(end, start, includeEnd);
            }

            long ticks;
            if (start.Date == end.Date)
            {
                // For example, with business hours of 09:00–17:00, from 10:00 to 15:30 on a
                // business day gives 6.5h before 15:30 less 1h before 10:00, which is 5.5h; on a
                // gap day both terms are 0.
                ticks = BusinessTicksOfDayBefore(end) - BusinessTicksOfDayBefore(start);
            }
            else
            {
                // The count is the rest of the start day, plus the full business days strictly
                // between, plus the end day's business time before end. For example, with business
                // hours of 09:00–17:00 and no skipped days, Monday 15:00 to Wednesday 10:00 gives
                // 2h + 1 × 8h + 1h = 11h.
                ticks = (BusinessTicksOfDay(start.Date) - BusinessTicksOfDayBefore(start))
                        + CountBusinessDays(start.Date.AddDays(1), end.Date) * _businessTicksPerDay
                        + BusinessTicksOfDayBefore(end);
            }

            if (includeEnd && !IsValueInGap(end))
            {
                ticks++;
            }
            return ticks;
        }

        /// <summary>
        /// The date <paramref name="offset"/> ticks of business time after (or, when negative,
        /// before) <paramref name="start"/>.
        /// </summary>
        public DateTime GetValueByOffset(DateTime start, double offset)
        {
            // With no business time per day or per week, no offset can be consumed, the week jump
            // below would divide by zero and the day walk would never end.
            if (_businessTicksPerDay == 0 || _businessDaysPerWeek == 0)
            {
                return start;
            }

            // Offsets are rounded to whole ticks.
            var remaining = (long)Math.Round(offset);
            var day = start.Date;
            if (remaining >= 0)
            {
                // This is the business time left on the start day after start; an offset smaller
                // than it stays on that day.
                var left = BusinessTicksOfDay(day) - BusinessTicksOfDayBefore(start);
                if (remaining < left)
                {
                    return AtBusinessTicks(day, BusinessTicksOfDayBefore(start) + remaining);
                }
                remaining -= left;
                day = day.AddDays(1);

                var weekTicks = _businessDaysPerWeek * _businessTicksPerDay;
                // Whole weeks are jumped rather than walked. Each full week holds
                // businessDaysPerWeek business days, but skip dates on business weekdays inside
                // the jumped span give no time, so their ticks go back into remaining.
                var weeks = remaining / weekTicks;
                var skipped = CountSkipDatesOnBusinessWeekdays(day, day.AddDays(7 * weeks));
                day = day.AddDays(7 * weeks);
                remaining -= weeks * weekTicks;
                remaining += skipped * _businessTicksPerDay;

                // Because remaining < dayTicks is strict, a target exactly at the end of a day's
                // business time lands at the start of the next business day. For example, with
                // 09:00–17:00 and weekends skipped, Friday 16:00 plus 2h uses 1h on Friday, gets 0
                // from Saturday and Sunday, and returns Monday 10:00.
                while (true)
                {
                    var dayTicks = BusinessTicksOfDay(day);
                    if (remaining < dayTicks)
                    {
                        return AtBusinessTicks(day, remaining);
                    }
                    remaining -= dayTicks;
                    day = day.AddDays(1);
                }
            }

            remaining = -remaining;
            // Going back, the same-day test uses <=, so a target exactly at the start of the day's
            // business time stays on this day.
            var before = BusinessTicksOfDayBefore(start);
            if (remaining <= before)
            {
                return AtBusinessTicks(day, before - remaining);
            }
            remaining -= before;
            day = day.AddDays(-1);

            var weekTicksBack = _businessDaysPerWeek * _businessTicksPerDay;
            var weeksBack = remaining / weekTicksBack;
            // The jumped span is the 7 × weeksBack days that end at the current day, so the window
            // runs from day - 7 × weeksBack + 1 up to day + 1.
            var skippedBack = CountSkipDatesOnBusinessWeekdays(day.AddDays(-7 * weeksBack + 1), day.AddDays(1));
            day = day.AddDays(-7 * weeksBack);
            remaining -= weeksBack * weekTicksBack;
            remaining += skippedBack * _businessTicksPerDay;

            while (true)
            {
                var dayTicks = BusinessTicksOfDay(day);
                // Days are counted back from the end of their business time: remaining equal to
                // dayTicks lands at the day's first business moment, and zero lands at the end of
                // its last range.
                if (remaining <= dayTicks)
                {
                    return AtBusinessTicks(day, dayTicks - remaining);
                }
                remaining -= dayTicks;
                day = day.AddDays(-1);
            }
        }

        /// <summary>
        /// The date itself, or, when it is in a gap, the start of the next business time.
        /// </summary>
        public DateTime FindClosestDateToBigger(DateTime dateTime)
        {
            // Without business hours or business days there is nowhere to move to, and the day
            // loop below would never end.
            if (!IsValueInGap(dateTime) || _businessHours.Count == 0 || _businessDaysPerWeek == 0)
            {
                return dateTime;
            }

            var day = dateTime.Date;
            if (!IsDayGap(day))
            {
                // Only a range that starts after the time can come next, because a time in a gap
                // lies in no range.
                var next = _businessHours.FirstOrDefault(r => r.Min > dateTime.TimeOfDay);
                if (next != null)
                {
                    return day + next.Min;
                }
            }

            // The loop ends because at least one weekday is not skipped and the skip dates are a
            // finite set.
            do
            {
                day = day.AddDays(1);
            }
            while (IsDayGap(day));
            return day + _businessHours[0].Min;
        }

        /// <summary>
        /// The date itself, or, when it is in a gap, the end of the previous business time.
        /// </summary>
        public DateTime FindClosestDateToSmaller(DateTime dateTime)
        {
            if (!IsValueInGap(dateTime) || _businessHours.Count == 0 || _businessDaysPerWeek == 0)
            {
                return dateTime;
            }

            var day = dateTime.Date;
            if (!IsDayGap(day))
            {
                // For example, with business hours of 09:00–17:00, 18:00 gives 17:00, while 08:00
                // finds no range and falls back to the previous business day.
                var previous = _businessHours.LastOrDefault(r => r.Max <= dateTime.TimeOfDay);
                if (previous != null)
                {
                    return day + previous.Max;
                }
            }

            do
            {
                day = day.AddDays(-1);
            }
            while (IsDayGap(day));
            // The result is the exclusive end of that day's business time; when business hours run
            // to midnight, this is the following day's 00:00.
            return day + _businessHours[_businessHours.Count - 1].Max;
        }

        /// <summary>
        /// Builds the complement of the skipped times within one day. Skips are sorted by start,
        /// each stretch before a skip becomes a range, and from moves past skips that overlap. For
        /// example, skips of 00:00–09:00 and 17:00–24:00 give the single range 09:00–17:00, and no
        /// skips give the whole day.
        /// </summary>
        private static List<TimeSpanRange> GetBusinessHours(IEnumerable<TimeSpanRange> skipDayTimeRange)
        {
            var businessHours = new List<TimeSpanRange>();
            var from = TimeSpan.Zero;
            foreach (var skip in skipDayTimeRange.OrderBy(r => r.Min))
            {
                if (skip.Min > from)
                {
                    businessHours.Add(new TimeSpanRange(from, skip.Min));
                }
                // from only moves forward, so a skip that lies inside an earlier, longer skip
                // changes nothing.
                if (skip.Max > from)
                {
                    from = skip.Max;
                }
            }
            // Adds the stretch after the last skip; skips that reach midnight or go past it leave
            // no such stretch.
            if (from < TimeSpan.FromDays(1))
            {
                businessHours.Add(new TimeSpanRange(from, TimeSpan.FromDays(1)));
            }
            return businessHours;
        }

        private long BusinessTicksOfDay(DateTime day)
        {
            return IsDayGap(day) ? 0 : _businessTicksPerDay;
        }

        /// <summary>
        /// The business time of the date's day before the date.
        /// </summary>
        private long BusinessTicksOfDayBefore(DateTime dateTime)
        {
            if (IsDayGap(dateTime))
            {
                return 0;
            }
            var time = dateTime.TimeOfDay;
            // Each range adds the part of it that lies before the time, clamped at zero. For
            // example, ranges 09:00–12:00 and 13:00–17:00 at 14:00 give 3h + 1h = 4h.
            return _businessHours.Sum(r => Math.Max(0, Math.Min(time.Ticks, r.Max.Ticks) - r.Min.Ticks));
        }

        private DateTime AtBusinessTicks(DateTime day, long ticks)
        {
            foreach (var range in _businessHours)
            {
                var length = range.Max.Ticks - range.Min.Ticks;
                // For example, with the ranges 09:00–12:00 and 13:00–17:00, 4h is not less than 3h
                // and leaves 1h, which falls in 13:00–17:00 and gives 14:00.
                if (ticks < length)
                {
                    return day + range.Min + TimeSpan.FromTicks(ticks);
                }
                ticks -= length;
            }
            // A tick count at or beyond the day's total maps to the end of the last range.
            return day + _businessHours[_businessHours.Count - 1].Max;
        }

        /// <summary>
        /// The days from <paramref name="from"/> up to but not including <paramref name="to"/>
        /// that are not gaps.
        /// </summary>
        private long CountBusinessDays(DateTime from, DateTime to)
        {
            if (to <= from)
            {
                return 0;
            }
            // Callers pass midnights, so whole weeks are counted arithmetically and the leftover
            // days one by one.
            var days = (long)(to - from).TotalDays;
            var weeks = days / 7;
            long count = weeks * _businessDaysPerWeek;
            for (var day = from.AddDays(weeks * 7); day < to; day = day.AddDays(1))
            {
                if (!_skipDaysInWeek.Contains(day.DayOfWeek))
                {
                    count++;
                }
            }
            // Skip dates on skipped weekdays were never counted, so only those on business
            // weekdays are removed.
            return count - CountSkipDatesOnBusinessWeekdays(from, to);
        }

        private long CountSkipDatesOnBusinessWeekdays(DateTime from, DateTime to)
        {
            return _skipDates.Count(d => d >= from && d < to && !_skipDaysInWeek.Contains(d.DayOfWeek));
        }
    }
}
