using System;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.Axes.DiscontinuousAxis
{
    /// <summary>
    /// Labels of a <see cref="DiscontinuousDateTimeAxis"/>: without a TextFormatting, the format
    /// follows the business time in view (time of day, day, week, month, quarter or year).
    /// </summary>
    public class DiscontinuousDateTimeLabelProvider : LabelProviders.DateTimeLabelProvider
    {
        public override string FormatLabel(IComparable dataValue)
        {
            var axis = ParentAxis as DiscontinuousDateTimeAxis;
            if (axis == null || !string.IsNullOrEmpty(axis.TextFormatting) || axis.VisibleRange == null)
            {
                return base.FormatLabel(dataValue);
            }
            return DiscontinuousTickCalculator.GetLabelFormat(axis.Calendar, axis.VisibleRange, dataValue.ToDateTime());
        }

        /// <summary>
        /// Throws unless the provider serves a discontinuous DateTime axis.
        /// </summary>
        protected void CheckAxisType()
        {
            if (!(ParentAxis is DiscontinuousDateTimeAxis))
            {
                throw new InvalidOperationException(string.Format("{0} serves only a DiscontinuousDateTimeAxis", GetType().Name));
            }
        }
    }
}
