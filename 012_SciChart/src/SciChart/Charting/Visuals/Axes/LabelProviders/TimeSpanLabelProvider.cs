/*
 * Turns axis values into TimeSpan text for a TimeSpanAxis. Cursor labels use the axis's cursor
 * formatting and tick labels use its text formatting, and both go through one shared helper. Both
 * methods throw if the parent axis is not a TimeSpanAxis.
 */
using System;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    public partial class TimeSpanLabelProvider : LabelProviderBase
    {
        public override string FormatCursorLabel(IComparable dataValue)
        {
            var parentAxis = ParentAxis as TimeSpanAxis;

            if (parentAxis is null)
            {
                throw new InvalidOperationException(StringResources.GetString(13072));
            }

            return Format(dataValue, parentAxis.CursorTextFormatting);
        }

        public override string FormatLabel(IComparable dataValue)
        {
            var parentAxis = ParentAxis as TimeSpanAxis;

            if (parentAxis is null)
            {
                throw new InvalidOperationException(StringResources.GetString(13150));
            }

            return Format(dataValue, parentAxis.TextFormatting);
        }

        private static string Format(IComparable dataValue, string format)
        {
            var timeSpan = dataValue.ToTimeSpan();
            // A null or empty format falls back to TimeSpan's default ToString, so an axis with no
            // formatting set still gets labels.
            return string.IsNullOrEmpty(format) ? timeSpan.ToString() : timeSpan.ToString(format);
        }
    }
}
