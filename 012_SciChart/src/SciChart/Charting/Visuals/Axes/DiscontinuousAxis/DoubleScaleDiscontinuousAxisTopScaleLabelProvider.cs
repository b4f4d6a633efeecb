/*
 * Formats top-scale labels for a DoubleScaleDiscontinuousDateTimeAxis, choosing detail from its
 * visible band ratio. Cursor labels always use the full date with weekday.
 */
namespace SciChart.Charting.Visuals.Axes.DiscontinuousAxis
{
    using SciChart.Charting.Visuals.Axes.LabelProviders;
    using SciChart.Core.Extensions;
    using System;

    public class DoubleScaleDiscontinuousAxisTopScaleLabelProvider : DiscontinuousDateTimeLabelProvider
    {
        private const string FormatYear = "yyyy/MM/dd ddd";
        private const string FormatHour = "HH:mm";
        private const string FormatDay = "MMM dd";

        public override string FormatCursorLabel(IComparable dataValue)
        {
            return dataValue.ToDateTime().ToString(FormatYear);
        }

        public override string FormatLabel(IComparable dataValue)
        {
            string label;
            base.CheckAxisType();
            DateTime time = dataValue.ToDateTime();
            double totalDays = AxisBandsHelper.GetVisibleBandRatio(this.ParentAxis as DoubleScaleDiscontinuousDateTimeAxis);
            // Below 8 the full date with weekday is used. Below 366 the hour is prefixed to month
            // and day. Otherwise only month and day are shown.
            if (totalDays < 8.0)
            {
                return time.ToString(FormatYear);
            }
            if (totalDays < 366.0)
            {
                string hourText = time.ToString(FormatHour);
                // "HH:mm" is cut to its two hour digits. With an English culture, 09:30 on 5 March
                // gives "09" followed by "Mar 05", yielding "09Mar 05".
                if (hourText.Length > 2)
                {
                    hourText = hourText.Substring(0, 2);
                }
                label = hourText + time.ToString(FormatDay);
            }
            else
            {
                label = time.ToString(FormatDay);
            }
            return label;
        }
    }
}
