using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Charting.Visuals.Axes.LabelProviders;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    /// <summary>
    /// Implements an <see cref="IDateLabelProvider"/> for a DateAxis, which provides smart date axis labels based on the 
    /// visible range. As you zoom in, the labels gain in precision 
    /// </summary>
    public class SmartDateLabelProvider : DateTimeLabelProvider
    {
        /// <summary>
        /// Hour = 3600 sec.
        /// </summary>
        private const int HOUR_SECONDS_INTERVAL = 3600; // 1-hour
        /// <summary>
        /// 5 days in seconds: 5 * 86400 = 432000; spans up to this use minute-level labels.
        /// </summary>
        private const int DAY_SECONDS_INTERVAL = 432000; // 5-days
        /// <summary>
        /// 50 days in seconds: 50 * 86400 = 4320000; spans up to this use day-level labels, longer
        /// spans use months.
        /// </summary>
        private const int MONTH_SECONDS_INTERVAL = 4320000; // 50-days

        private const int MILLISECONDS_ODD_THRESHOLD = 10;


        /// <summary>
        /// The last two formatted values let a label be shortened when it shares the wider date
        /// with its neighbours.
        /// </summary>
        private DateTime? _prevValue;
        private DateTime? _prevPrevValue;
        private bool _showWiderDateOnFirstLabel = true;
        private bool _showYearOnWiderDate = false;
        private double _dateOffset = 0;
        protected TradeChartLabelFormat? _format = null;
        protected bool _firstLabel = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartDateLabelProvider"/> class
        /// </summary>
        public SmartDateLabelProvider()
        {

        }

        /// <summary>
        /// Gets or sets whether to show the Wider date on the first label
        /// </summary>
        public bool ShowWiderDateOnFirstLabel
        {
            get => _showWiderDateOnFirstLabel; set
            {
                if (_showWiderDateOnFirstLabel != value)
                {
                    _showWiderDateOnFirstLabel = value;
                    (ParentAxis as AxisBase)?.InvalidateElement();
                }
            }
        }

        public bool ShowYearOnWiderDate
        {
            get => _showYearOnWiderDate; set
            {
                if (_showYearOnWiderDate != value)
                {
                    _showYearOnWiderDate = value;
                    (ParentAxis as AxisBase)?.InvalidateElement();
                }
            }
        }

        public double DateOffset
        {
            get => _dateOffset; set
            {
                if (_dateOffset != value)
                {
                    _dateOffset = value;
                    (ParentAxis as AxisBase)?.InvalidateElement();
                }
            }
        }

        public virtual void OnBeginAxisDraw(IList<IComparable> dataValues)
        {
            // Empty input leaves _format, the previous values and _firstLabel as they were from
            // the last pass.
            if (dataValues.IsNullOrEmpty())
                return;

            // Capture the maximum and minimum date for this dataset. Used to determine the resolution/units of the labels to display.
            // For example No.of datapoints spanning 100years will be display different from 100days
            var count = dataValues.Count;
            if (count > 0)
            {
                // The first and last values are taken as the extremes, so dataValues must be
                // sorted ascending or the span can be negative.
                var minDate = dataValues[0].ToDateTime();
                var maxDate = dataValues[count - 1].ToDateTime();

                // A negative span, for example from reversed input, yields Months in
                // GetLabelFormatForRange.
                _format = GetLabelFormatForRange(maxDate - minDate);
                _prevValue = null; // reset this for the next pass
                _prevPrevValue = null;
            }

            // Reset so that ShowWiderDateOnFirstLabel applies to the first label of each pass.
            _firstLabel = true;
        }

        /// <summary>
        /// Returns a string representation of the dataValue supplied
        /// </summary>
        public override string FormatLabel(IComparable dataValue)
        {
            var value = dataValue.ToDateTime();
            var xAxis = ParentAxis as DateTimeAxis;

            // DateOffset is in seconds and shifts only the displayed value, not the axis position.
            if (_dateOffset != 0)
            {
                value = value.AddSeconds(_dateOffset);
            }

            var flipped = xAxis != null;

            bool formattedForward = flipped && !string.IsNullOrWhiteSpace(xAxis.TextFormatting);
            bool formattedInner = flipped && !string.IsNullOrWhiteSpace(xAxis.SubDayTextFormatting);

            DateRange range = xAxis != null ? xAxis.VisibleRange as DateRange : null;

            bool isLowerThanADay = false;

            if (range != null)
            {
                var diff = range.Diff;
                isLowerThanADay = diff.Ticks < TimeSpan.FromDays(1).Ticks;
            }

            // The sub-day format is used only when the visible range is below one day; with a main
            // TextFormatting and a range of a day or more, the base formatter is used instead.
            if (!formattedForward || isLowerThanADay)
            {
                formattedInner &= isLowerThanADay;
            }
            else
            {
                formattedInner = true;
            }

            // Before the first OnBeginAxisDraw, _format is null, so labels fall back to the base
            // formatter.
            if (_format.HasValue && !formattedInner)
            {
                string labelText = SmartFormatLabel(_format, value, _prevValue, _prevPrevValue);
                // The previous values advance only on this path, so labels formatted by the base
                // class are not seen as neighbours.
                _firstLabel = false;
                _prevPrevValue = _prevValue;
                _prevValue = value;
                return labelText;
            }

            // Otherwise pass value to base which renders using current format
            return base.FormatLabel(value);
        }

        /// <summary>
        /// Returns a formatted <see cref="DateTime"/> value as a string, representing the tradeChartLabelFormat supplied.
        /// </summary>
        /// <param name="tradeChartLabelFormat">The Time Range which this label represents. For example Seconds, Minutes, Days against which the valueToFormat to be formatted</param>
        /// <param name="valueToFormat">The value to be formatted into a Date-Time Label</param>
        /// <param name="prevValue">The previous Date/Time value for this axis or null</param>
        /// <param name="prevPrevValue">The Date/Time value before the previous one for this axis or null</param>
        protected virtual string SmartFormatLabel(TradeChartLabelFormat? tradeChartLabelFormat, DateTime valueToFormat, DateTime? prevValue, DateTime? prevPrevValue)
        {
            // Every label after the first may show the wider date; the first only when
            // ShowWiderDateOnFirstLabel is set.
            bool showWider = !_firstLabel || _showWiderDateOnFirstLabel;

            var wideDate = FormatDateWide(tradeChartLabelFormat, valueToFormat);
            switch (tradeChartLabelFormat)
            {
                case TradeChartLabelFormat.Months:
                    // The wider date is shown whenever it differs from the previous label's, which
                    // marks a boundary such as a new year.
                    if ((!prevValue.HasValue || wideDate != FormatDateWide(tradeChartLabelFormat, prevValue)) && showWider)
                    {
                        return wideDate;
                    }
                    else
                    {
                        // When the last two labels shared one wider date, a repeat of the month
                        // text falls back to the precise format so adjacent labels are not
                        // identical.
                        if (prevPrevValue != null && FormatDateWide(tradeChartLabelFormat, prevValue) == FormatDateWide(tradeChartLabelFormat, prevPrevValue))
                        {
                            if (valueToFormat.ToString(StringResources.GetString(13267)) != prevValue.Value.ToString(StringResources.GetString(13267)))
                                return valueToFormat.ToString(StringResources.GetString(13267));
                            else
                                return FormatDatePrecise(tradeChartLabelFormat, valueToFormat);
                        }
                        else
                        {
                            return valueToFormat.ToString(StringResources.GetString(13267));
                        }
                    }

                default:
                    if ((!prevValue.HasValue || wideDate != FormatDateWide(tradeChartLabelFormat, prevValue)) && showWider)
                    {
                        return wideDate;
                    }
                    else
                    {
                        return FormatDatePrecise(tradeChartLabelFormat, valueToFormat);
                    }
            }
        }

        /// <summary>
        /// Converts a DateTime value to a string
        /// </summary>
        protected string FormatDateWide(TradeChartLabelFormat? labelRange, DateTime? value)
        {
            // A null value gives an empty string, so a first label with no predecessor always
            // compares as different.
            if (!value.HasValue)
                return string.Empty;

            switch (labelRange)
            {
                case TradeChartLabelFormat.Years:
                    return (_showYearOnWiderDate ? value.Value.ToShortDateString() + StringResources.GetString(13279) : string.Empty) + value.Value.ToString(StringResources.GetString(13273));

                case TradeChartLabelFormat.Days:
                    return value.Value.ToString(StringResources.GetString(13302)) + (_showYearOnWiderDate ? string.Format(StringResources.GetString(13292), value.Value) : string.Empty);

                case TradeChartLabelFormat.Seconds:
                case TradeChartLabelFormat.Minutes:
                    return value.Value.ToString(StringResources.GetString(13287)) + (_showYearOnWiderDate ? string.Format(StringResources.GetString(13292), value.Value) : string.Empty);

                default:
                    return value.Value.ToString(StringResources.GetString(13298));
            }
        }

        /// <summary>
        /// Converts a DateTime value to a string
        /// </summary>
        protected string FormatDatePrecise(TradeChartLabelFormat? labelRange, DateTime? value)
        {
            if (!value.HasValue)
                return string.Empty;

            switch (labelRange)
            {
                case TradeChartLabelFormat.Years:
                    return value.Value.ToString(StringResources.GetString(13305));

                case TradeChartLabelFormat.Milliseconds:
                    return value.Value.ToString("HH:mm:ss:fff");

                case TradeChartLabelFormat.Seconds:
                    return value.Value.ToString(StringResources.GetString(13062));

                case TradeChartLabelFormat.Minutes:
                    return value.Value.ToString(StringResources.GetString(13065));

                case TradeChartLabelFormat.Days:
                    return value.Value.ToString(StringResources.GetString(13079));

                case TradeChartLabelFormat.Months:
                    return value.Value.ToString(StringResources.GetString(13079));

                default:
                    return value.Value.ToShortDateString();
            }
        }


        /// <summary>
        /// Maps a span to a label unit. For example, 2 hours (7200 s) is above 3600 and at most
        /// 432000, so it gives Minutes.
        /// </summary>
        protected TradeChartLabelFormat GetLabelFormatForRange(TimeSpan rangeSpan)
        {
            var range = rangeSpan.TotalSeconds; // In seconds
            if (range < 0)
                return TradeChartLabelFormat.Months;

            // Parameters to compute the intervals
            var secondsBetweenDates = range;

            // The threshold is compared with seconds, so spans up to 10 seconds give Milliseconds.
            if (secondsBetweenDates <= MILLISECONDS_ODD_THRESHOLD)
                return TradeChartLabelFormat.Milliseconds;

            if (secondsBetweenDates <= HOUR_SECONDS_INTERVAL)
                return TradeChartLabelFormat.Seconds;

            if (secondsBetweenDates <= DAY_SECONDS_INTERVAL)
                return TradeChartLabelFormat.Minutes;

            if (secondsBetweenDates <= MONTH_SECONDS_INTERVAL)
                return TradeChartLabelFormat.Days;

            return TradeChartLabelFormat.Months;
        }
    }
}
