/*
 * Picks a date-time label format from the width of the axis's current visible range, so wider
 * spans get coarser labels. Init must run first, because it stores the axis whose VisibleRange
 * both formatters read on every call.
 */
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Data.Model;
using System;

namespace ScichartV6Helpers
{
    public class AdaptiveDateTimeAxisLabelProvider : DateTimeLabelProvider
    {
        private IAxisCore Axis { get; set; }

        /// <summary>
        /// This is recomputed from the live visible range on each read, so labels follow zoom and
        /// pan without any cached state.
        /// </summary>
        private TimeSpan Diff
        {
            get
            {
                return (DateTime)Axis.VisibleRange.Max - (DateTime)Axis.VisibleRange.Min;
            }
        }
        public override void Init(IAxisCore parentAxis)
        {
            base.Init(parentAxis);
            Axis = parentAxis;
        }

        public override string FormatLabel(IComparable dataValue)
        {
            // With no visible range yet, Diff cannot be computed, so the base date-time formatting
            // is used instead.
            if (Axis.VisibleRange == null)
            {
                return base.FormatLabel(dataValue);
            }
            DateTime dt = (DateTime)dataValue;
            // Thresholds are tested widest first and each test is strict. A 3-day range (72 h)
            // fails 240 h, passes 24 h and gets month-day plus hours and minutes. A range of
            // exactly 10 days lands in that same branch.
            if (Diff > new TimeSpan(240, 0, 0)) // > 10 days
            {
                return dt.ToString("MM-dd");
            }
            if (Diff > new TimeSpan(24, 0, 0)) // >1 day
            {
                return dt.ToString("MM-dd HH:mm");
            }
            if (Diff > new TimeSpan(1, 0, 0)) // >1hour
            {
                return dt.ToString("dd HH:mm");
            }
            if (Diff > new TimeSpan(0, 0, 5)) // seconds
            {
                return dt.ToString("HH:mm:ss");
            }
            // Reached for ranges of 5 s or less.
            return dt.ToString("HH:mm:ss.fff"); // milliseconds
        }

        public override string FormatCursorLabel(IComparable dataValue)
        {
            if (Axis.VisibleRange == null)
            {
                return base.FormatCursorLabel(dataValue);
            }
            DateTime dt = (DateTime)dataValue;
            // Cursor labels switch to milliseconds only below 5 s. A range of exactly 5 s gets the
            // full month-day-time form here, while FormatLabel shows milliseconds for it.
            if (Diff < new TimeSpan(0, 0, 5)) // milliseconds
            {
                return dt.ToString("HH:mm:ss.fff");
            }
            return dt.ToString("MM-dd HH:mm:ss");
        }
    }
}
