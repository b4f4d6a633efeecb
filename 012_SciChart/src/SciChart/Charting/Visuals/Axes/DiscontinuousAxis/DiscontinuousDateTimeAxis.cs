using System;
using System.Windows;
using SciChart.Charting.Model;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Numerics.TickProviders.DiscontinuousAxisTickProvider;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Data.Model;
using SciChart.Charting.Licensing;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;

namespace SciChart.Charting.Visuals.Axes.DiscontinuousAxis
{
    /// <summary>
    /// Represents an axis for charting where <see cref="DateTime" /> is the x-value type and skipping values that correspond to the user-defined ranges of dates
    /// (e.g. skipping dates corresponding to weekends and holidays).
    /// </summary>
    [LicenseProvider(typeof(AxisQuasaliaLicenseProvider))]
    public class DiscontinuousDateTimeAxis : DateTimeAxis
    {
        private AxisParams _axisParams;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscontinuousDateTimeAxis"/> class.
        /// </summary>
        public DiscontinuousDateTimeAxis()
        {
            // Tick provider, calendar and label provider are set together because ticks, gaps and
            // labels all have to agree on the same skipped dates.
            SetCurrentValue(TickProviderProperty, new DiscontinuousDateTimeTickProvider());
            SetCurrentValue(CalendarProperty, new DefaultDiscontinuousDateTimeCalendar());
            SetCurrentValue(LabelProviderProperty, new DiscontinuousDateTimeLabelProvider());
            // SetCurrentValue is used so that values set by the user in XAML or bindings still
            // take precedence over these defaults.
            SetCurrentValue(CursorTextFormattingProperty, null); // Default Cursor Text Format = null
        }

        /// <summary>
        /// Gets or sets object, that is responsible for definition of the dates that should be skipped
        /// </summary>
        /// <remarks>
        /// This object is responsible for providing information about dates that should be skipped.
        /// As well, this class can apply skipping only to dates inside own temporary interval (if default calendar class is used).
        /// </remarks>
        public IDiscontinuousDateTimeCalendar Calendar
        {
            get { return (IDiscontinuousDateTimeCalendar)GetValue(CalendarProperty); }
            set { SetValue(CalendarProperty, value); }
        }

        /// <summary>
        /// Returns the DefaultVisible range of the <see cref="Axis"/> strictly valid for the current Axis
        /// </summary>
        public override IRange GetDefaultNonZeroRange()
        {
            IRange range = base.GetDefaultNonZeroRange();
            // The default range goes through the same coercion as any other range, so it never
            // starts or ends inside a gap.
            return CoerceVisibleRange(range);
        }

        protected override IRange CoerceVisibleRange(IRange newRange)
        {
            // Base coercion runs first, and gap snapping is applied to its result.
            newRange = base.CoerceVisibleRange(newRange);

            // Only DateRange values are snapped; any other range type is returned after base
            // coercion only.
            if (Calendar != null && newRange is DateRange)
            {
                var minDate = newRange.Min.ToDateTime();
                var maxDate = newRange.Max.ToDateTime();

                // A Min inside a gap moves back to the nearest earlier shown date, and a Max moves
                // forward, so the range only ever widens and still holds the requested span.
                if (Calendar.IsValueInGap(minDate))
                    newRange.Min = Calendar.GetClosestSmallerDate(minDate);

                if (Calendar.IsValueInGap(maxDate))
                    newRange.Max = Calendar.GetClosestBiggerDate(maxDate);
            }

            return newRange;
        }

        public override bool IsValidRange(IRange range)
        {
            var isValidRange = base.IsValidRange(range);

            if (isValidRange && Calendar != null)
            {
                // A range is rejected if either end falls in a gap, which matches the ends that
                // CoerceVisibleRange produces.
                isValidRange &= !Calendar.IsValueInGap(range.Min.ToDateTime()) && !Calendar.IsValueInGap(range.Max.ToDateTime());
            }

            return isValidRange;
        }

        protected override IDeltaCalculator GetDeltaCalculator()
        {
            return DefaultDeltaCalculator.Instance;
        }

        protected override void CalculateDelta()
        {
            // Both ends are measured as non-skipped time from DateTime.MinValue, so deltas are
            // worked out on the compressed scale where gaps take no space.
            var range = new DoubleRange(Calendar.GetDiffBetweenValues(DateTime.MinValue, VisibleRange.Min.ToDateTime(), true),
                Calendar.GetDiffBetweenValues(DateTime.MinValue, VisibleRange.Max.ToDateTime(), true));

            if (AutoTicks)
            {
                var maxTicks = GetMaxAutoTicks();
                // The deltas come back as doubles in the same compressed units and are turned into
                // TimeSpans for MajorDelta and MinorDelta.
                var axisDelta = (IAxisDelta<double>)GetDeltaCalculator().GetDeltaFromRange(range.Min, range.Max, MinorsPerMajor, maxTicks);

                MajorDelta = axisDelta.MajorDelta.ToTimeSpan();
                MinorDelta = axisDelta.MinorDelta.ToTimeSpan();

                // This line runs on every AutoTicks pass whether or not the calculation succeeded.
                SciChartDebugLogger.Instance.WriteLine("ERROR: Unable to calculate Axis Delta for VisibleRange {0}-{1}. Result TimeSpan major={2} minor={3} maxTicks={4}", range.Min, range.Max, axisDelta.MajorDelta, axisDelta.MinorDelta, maxTicks);
            }
        }

        /// <summary>
        /// Returns parameters of current axis
        /// </summary>
        /// <remarks>
        /// The returned object can be used for comparison of parameters of several axes
        /// to find out wether their draw space calculation rules are the same or not.
        /// </remarks>
        public override AxisParams GetAxisParams()
        {
            // The parameters are stored in a field as well as returned.
            _axisParams = base.GetAxisParams();

            _axisParams.FirstInCategory = false;
            _axisParams.FirstInGroup = true;
            // The calendar is carried in the params, so axes that skip different dates do not
            // compare as sharing the same draw-space rules.
            _axisParams.Calendar = Calendar;
            _axisParams.HasDiscontinuousAxis = true;

            return _axisParams;
        }

        public static readonly DependencyProperty CalendarProperty = DependencyProperty.Register("Calendar", typeof(IDiscontinuousDateTimeCalendar), typeof(DiscontinuousDateTimeAxis), new PropertyMetadata(null, OnCalendarChanged, CoerceCalendar));
        /// <summary>
        /// A null calendar becomes a fresh default calendar, so Calendar never reads as null after
        /// coercion; a non-null calendar is validated and throws if its skip settings are invalid.
        /// </summary>
        private static object CoerceCalendar(DependencyObject d, object value)
        {
            var newCalendar = value as IDiscontinuousDateTimeCalendar;
            if (newCalendar != null)
            {
                CalendarSkipValidator.ValuesFromCalendar(newCalendar);
            }
            else
            {
                newCalendar = new DefaultDiscontinuousDateTimeCalendar();
            }
            return newCalendar;
        }

        private static void OnCalendarChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            var dateTimeAxis = d as DiscontinuousDateTimeAxis;

            if (dateTimeAxis != null)
            {
                // The instance hook runs before the parent is invalidated, so the visible range is
                // reset by the time the redraw happens.
                dateTimeAxis.OnCalendarChanged(args.OldValue as IDiscontinuousDateTimeCalendar, args.NewValue as IDiscontinuousDateTimeCalendar);
                AxisBase.InvalidateParent(d, args);
            }
        }

        protected override decimal GetMajorTickIndex(double tick)
        {
            // Tick spacing is worked out from the calendar, so major ticks fall on compressed
            // positions and skip the gaps.
            return DiscontinuousTickCalculator.GetTickSpacing(Calendar, VisibleRange, MaxAutoTicks, MajorDelta.ToDouble(), tick);
        }

        protected virtual void OnCalendarChanged(IDiscontinuousDateTimeCalendar oldCalendar, IDiscontinuousDateTimeCalendar newCalendar)
        {
            if (VisibleRange != null)
            {
                var maxRange = GetMaximumRange();
                // The range is reset to the maximum range under the new calendar, since the old
                // visible range may start or end in a newly skipped gap.
                AxisPositionExtensions.TrySetVisibleRange(this, maxRange, TimeSpan.Zero, null);
            }
        }
    }
}
