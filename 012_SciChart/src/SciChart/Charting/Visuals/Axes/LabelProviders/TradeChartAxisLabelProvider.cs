/*
 * Formats date labels on a category date-time axis. Before each draw, OnBeginAxisDraw measures the
 * visible date span and the interval size and stores a label level. FormatLabel then uses that
 * level to pick a format string, unless the axis supplies its own text formatting. Init rejects
 * any parent axis other than CategoryDateTimeAxis.
 */
using System;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    public class TradeChartAxisLabelProvider : LabelProviderBase
    {
        private const int LongRangeLevel = 0;
        private const int DateLevel = -1;
        private const int IntradayLevel = 3;

        /// <summary>
        /// Set on every draw. A value of zero or more is used directly as an index into
        /// _formatStrings, while a negative value sends the choice to the day-of-month rule. Before
        /// any draw it is 0, which selects the long-range format.
        /// </summary>
        private int _labelLevel;

        public override void Init(IAxisCore parentAxis)
        {
            if (!(parentAxis is CategoryDateTimeAxis))
            {
                throw new InvalidOperationException(StringResources.GetString(12454));
            }

            base.Init(parentAxis);
        }

        public override void OnBeginAxisDraw()
        {
            DateRange visibleDateRange = null;
            double intervalSize = 0d;

            if (ParentAxis is CategoryDateTimeAxis)
            {
                var parentAxis = (CategoryDateTimeAxis) ParentAxis;
                intervalSize = parentAxis.IntervalSize();
                visibleDateRange = parentAxis.ToDateRange((IndexRange) parentAxis.VisibleRange);
            }

            // Intraday is the default. It stays when the range is undefined, or when the span is
            // at most 14 days and the interval is under one day's tick count.
            _labelLevel = IntradayLevel;

            if (visibleDateRange is { IsDefined: true })
            {
                var diff = visibleDateRange.Diff;

                var currentRange = diff.Ticks;

                // For example, a three-year span exceeds two years and gets level 0, while a
                // one-month span only exceeds 14 days and gets the date level.
                if (currentRange > TimeSpanExtensions.FromYears(2).Ticks)
                {
                    // The range is more than 2 years.
                    _labelLevel = LongRangeLevel;
                }
                else if (currentRange > TimeSpan.FromDays(14).Ticks || intervalSize >= TimeSpan.FromDays(1).Ticks)
                {
                    // The range is more than 14 days or the interval is at least a day.
                    _labelLevel = DateLevel;
                }
            }

            base.OnBeginAxisDraw();
        }

        public override string FormatLabel(IComparable dataValue)
        {
            string formattedLabel;
            int idx;
            var dateValue = dataValue.ToDateTime();

            // Non-empty axis TextFormatting replaces the level-based format entirely.
            if (!ParentAxis.TextFormatting.IsNullOrEmpty())
            {
                formattedLabel = dateValue.ToString(ParentAxis.TextFormatting);
            }
            else
            {
                idx = GetLabelFormatIndex(dateValue);

                formattedLabel = dateValue.ToString(_formatStrings[idx]);
            }

            return formattedLabel;
        }

        private readonly string[] _formatStrings =
        {
            StringResources.GetString(12313),
            StringResources.GetString(12324),
            StringResources.GetString(12320),
            StringResources.GetString(12329),
        };

        private readonly string[] _formatStringsMSAll =
        {
            StringResources.GetString(12530),
            StringResources.GetString(12538),
            StringResources.GetString(12301),
            StringResources.GetString(12308),
        };

        private int GetLabelFormatIndex(DateTime dateValue, bool forceDate = false)
        {
            var idx = _labelLevel;

            if (idx >= 0)
            {
                return idx;
            }

            // At the date level, most days use index 2. The first of a month uses index 1 unless
            // forceDate is set.
            idx = 2;

            if (dateValue.Day == 1 && !forceDate)
            {
                // First day of the month
                idx = 1;
            }

            return idx;
        }
    }
}
