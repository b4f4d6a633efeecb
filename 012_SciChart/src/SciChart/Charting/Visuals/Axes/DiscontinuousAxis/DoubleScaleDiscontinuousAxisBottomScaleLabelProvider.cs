/*
 * Builds date labels for the bottom scale of a double-scale discontinuous date-time axis by
 * choosing a format string from the band ratio that AxisBandsHelper reports for the parent axis.
 * Cursor labels prefer the axis's CursorTextFormatting and otherwise use ratio thresholds of 16,
 * 366 and 1464. Tick labels use thresholds of 62 and 366, and between them ask the calendar
 * whether a date starts its year or month.
 */
using System;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.Axes.DiscontinuousAxis
{
    public class DoubleScaleDiscontinuousAxisBottomScaleLabelProvider : DiscontinuousDateTimeLabelProvider
    {
        private const string DateFormatLessThanYear = "ddd d MMM yyyy";
        private const string DateFormatLessThanCentury = "MMM yyyy";
        private const string DateFormatLessThanALifetime = "d MMM";
        private const string DateFormatLessThanLifetime = "yyyy";
        private const string CursorTextFormat = "MMM d yyyy";

        public override string FormatCursorLabel(IComparable dataValue)
        {
            CheckAxisType();

            var parent = ParentAxis as DiscontinuousDateTimeAxis;
            // When the parent is not a DiscontinuousDateTimeAxis, format stays null and the
            // ratio-based choice below is used.
            var format = parent != null ? parent.CursorTextFormatting : null;
            if (format.IsNullOrEmpty())
            {
                var visibleRange = AxisBandsHelper.GetVisibleBandRatio(parent);
                // For example, a ratio of 100 lands in the second branch and shows month and year,
                // and a ratio of 2000 reaches the final branch.
                if (visibleRange < 16)
                {
                    format = DateFormatLessThanYear;
                } else if (visibleRange < 366)
                {
                    format = DateFormatLessThanCentury;
                }
                else if (visibleRange < 1464)
                {
                    format = DateFormatLessThanALifetime;
                }
                else
                {
                    // The widest visible spans use the full cursor date format.
                    format = CursorTextFormat;
                }
            }

            var date = dataValue.ToDateTime();
            return date.ToString(format);
        }

        public override string FormatLabel(IComparable dataValue)
        {
            CheckAxisType();

            string format;
            var date = dataValue.ToDateTime();

            var axis = ParentAxis as DiscontinuousDateTimeAxis;

            // The ratio comes from the parent cast to DoubleScaleDiscontinuousDateTimeAxis, while
            // the calendar comes from the cast to DiscontinuousDateTimeAxis above.
            var visibleRange = AxisBandsHelper.GetVisibleBandRatio(ParentAxis as DoubleScaleDiscontinuousDateTimeAxis);

            if (visibleRange < 62)
            {
                format = DateFormatLessThanALifetime;
            }
            else
            {
                if (visibleRange < 366)
                {
                    var calendar = axis != null ? axis.Calendar : null;
                    // A date gets month and year only when it equals what the calendar returns as
                    // the closest bigger date from the first day of its year or of its month;
                    // every other date shows day and month.
                    if (calendar != null && (date == calendar.GetClosestBiggerDate(new DateTime(date.Year, 1, 1)) ||
                                             date == calendar.GetClosestBiggerDate(new DateTime(date.Year, date.Month, 1))))
                    {
                        format = DateFormatLessThanCentury;
                    }
                    else
                    {
                        format = DateFormatLessThanALifetime;
                    }
                }
                else
                {
                    format = DateFormatLessThanLifetime;
                }
            }

            // DateTime.ToString(string) formats with the current culture, so month and day names
            // follow it.
            return date.ToString(format);
        }
    }
}
