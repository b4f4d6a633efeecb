using System;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    /// <summary>
    /// Formats DateTime tick values with the axis' TextFormatting, and cursor values with its
    /// CursorTextFormatting when that is set.
    /// </summary>
    public class DateTimeLabelProvider : LabelProviderBase
    {
        public override string FormatLabel(IComparable dataValue)
        {
            return Format(dataValue, ParentAxis?.TextFormatting);
        }

        public override string FormatCursorLabel(IComparable dataValue)
        {
            var cursorFormat = ParentAxis?.CursorTextFormatting;
            return string.IsNullOrEmpty(cursorFormat) ? FormatLabel(dataValue) : Format(dataValue, cursorFormat);
        }

        private static string Format(IComparable dataValue, string format)
        {
            var date = dataValue.ToDateTime();
            return string.IsNullOrEmpty(format) ? date.ToString() : date.ToString(format);
        }
    }
}
