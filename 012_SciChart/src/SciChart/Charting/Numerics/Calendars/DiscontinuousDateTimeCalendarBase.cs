/*
 * Holds the rules for what a discontinuous date-time axis skips: time-of-day ranges, weekdays and
 * specific dates. Gap, distance, offset and nearest-date queries are answered by a
 * DiscontinuousAxisHelper built from this calendar. Replacing any of the three collections, or
 * adding, removing or replacing their items, builds a fresh helper. Queries therefore see the
 * rules as they stand after the last such change. Changes inside an item already held in a
 * collection raise no event and so trigger no rebuild.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
using SciChart.Data.Model;

namespace SciChart.Charting.Numerics.Calendars
{
    public class DiscontinuousDateTimeCalendarBase : IDiscontinuousDateTimeCalendar
    {
        /// <summary>
        /// Replaced wholesale on every rule change. A subclass that keeps a reference to an older
        /// instance keeps the old rules.
        /// </summary>
        protected DiscontinuousAxisHelper DiscontinuousAxisHelper;

        private ObservableCollection<TimeSpanRange> _skipDayTimeRange;
        private ObservableCollection<DayOfWeek> _skipDaysInWeek;
        private ObservableCollection<DateTime> _skipDates;

        public ObservableCollection<TimeSpanRange> SkipDayTimeRange
        {
            get { return _skipDayTimeRange; }
            set
            {
                // Unsubscribing from the outgoing collection stops edits to a discarded list from
                // rebuilding the helper. Assigning null leaves no subscription, but the helper is
                // still rebuilt.
                if (_skipDayTimeRange != null) _skipDayTimeRange.CollectionChanged -= OnSkipDayTimeRangeChanged;
                _skipDayTimeRange = value;
                if (_skipDayTimeRange != null) _skipDayTimeRange.CollectionChanged += OnSkipDayTimeRangeChanged;
                // Built after the field holds the new collection, because the helper is
                // constructed from this calendar.
                DiscontinuousAxisHelper = new DiscontinuousAxisHelper(this);
            }
        }

        public ObservableCollection<DayOfWeek> SkipDaysInWeek
        {
            get { return _skipDaysInWeek; }
            set
            {
                if (_skipDaysInWeek != null) _skipDaysInWeek.CollectionChanged -= OnSkipDaysInWeekChanged;
                _skipDaysInWeek = value;
                if (_skipDaysInWeek != null) _skipDaysInWeek.CollectionChanged += OnSkipDaysInWeekChanged;
                DiscontinuousAxisHelper = new DiscontinuousAxisHelper(this);
            }
        }

        public ObservableCollection<DateTime> SkipDates
        {
            get { return _skipDates; }
            set
            {
                if (_skipDates != null) _skipDates.CollectionChanged -= OnSkipDatesChanged;
                _skipDates = value;
                if (_skipDates != null) _skipDates.CollectionChanged += OnSkipDatesChanged;
                DiscontinuousAxisHelper = new DiscontinuousAxisHelper(this);
            }
        }

        /// <summary>
        /// Read from the current helper, so the result can differ after any skip rule changes.
        /// </summary>
        public IEnumerable<TimeSpanRange> BusinessHours
        {
            get { return DiscontinuousAxisHelper.BusinessHours; }
        }

        public DiscontinuousDateTimeCalendarBase()
        {
            // The fields are assigned directly rather than through the setters, which would each
            // rebuild the helper. The helper is built once, after all three collections exist and
            // are subscribed.
            _skipDayTimeRange = new ObservableCollection<TimeSpanRange>();
            _skipDaysInWeek = new ObservableCollection<DayOfWeek>();
            _skipDates = new ObservableCollection<DateTime>();

            SkipDayTimeRange.CollectionChanged += OnSkipDayTimeRangeChanged;
            SkipDaysInWeek.CollectionChanged += OnSkipDaysInWeekChanged;
            SkipDates.CollectionChanged += OnSkipDatesChanged;

            // Must come last so the helper sees the three non-null collections.
            DiscontinuousAxisHelper = new DiscontinuousAxisHelper(this);
        }

        public bool IsValueInGap(DateTime dateTime)
        {
            return DiscontinuousAxisHelper.IsValueInGap(dateTime);
        }

        public bool IsDayInGap(DateTime dateTime)
        {
            return DiscontinuousAxisHelper.IsDayGap(dateTime);
        }

        /// <summary>
        /// Delegates to the helper. includeEnd defaults to false and is passed through unchanged.
        /// </summary>
        public double GetDiffBetweenValues(DateTime start, DateTime end, bool includeEnd = false)
        {
            return DiscontinuousAxisHelper.GetDiffBetweenValues(start, end, includeEnd);
        }

        public DateTime GetValueByOffset(DateTime start, double offset)
        {
            return DiscontinuousAxisHelper.GetValueByOffset(start, offset);
        }

        public DateTime GetClosestBiggerDate(DateTime dateTime)
        {
            return DiscontinuousAxisHelper.FindClosestDateToBigger(dateTime);
        }

        public DateTime GetClosestSmallerDate(DateTime dateTime)
        {
            return DiscontinuousAxisHelper.FindClosestDateToSmaller(dateTime);
        }

        /// <summary>
        /// Every change notification rebuilds the whole helper whatever its kind, so adding items
        /// one at a time rebuilds once per item.
        /// </summary>
        private void OnSkipDayTimeRangeChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DiscontinuousAxisHelper = new DiscontinuousAxisHelper(this);
        }

        private void OnSkipDaysInWeekChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DiscontinuousAxisHelper = new DiscontinuousAxisHelper(this);
        }

        private void OnSkipDatesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DiscontinuousAxisHelper = new DiscontinuousAxisHelper(this);
        }
    }
}
