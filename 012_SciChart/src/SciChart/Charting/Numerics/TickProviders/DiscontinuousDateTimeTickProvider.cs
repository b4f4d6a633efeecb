using System.Collections.Generic;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Numerics.TickProviders.DiscontinuousAxisTickProvider
{
    /// <summary>
    /// Ticks of a <see cref="DiscontinuousDateTimeAxis"/>: placed by its calendar, so that they
    /// skip the gaps (nights, weekends, holidays) and step by hours, days, weeks, months, quarters
    /// or years as the business time in view needs.
    /// </summary>
    public class DiscontinuousDateTimeTickProvider : TickProvider<double>
    {
        public override IList<double> GetMajorTicks(IAxisParams axis)
        {
            return GetTicks(axis, axis.MajorDelta, 0);
        }

        public override IList<double> GetMinorTicks(IAxisParams axis)
        {
            return GetTicks(axis, axis.MinorDelta, 1);
        }

        private static IList<double> GetTicks(IAxisParams axis, System.IComparable delta, int detailLevel)
        {
            var dateAxis = (DiscontinuousDateTimeAxis)axis;
            if (axis.VisibleRange == null || delta == null)
            {
                return new List<double>();
            }
            return DiscontinuousTickCalculator.GetTickValues(dateAxis.Calendar, axis.VisibleRange.AsDoubleRange(), dateAxis.MaxAutoTicks, delta.ToDouble(), detailLevel, false);
        }
    }
}
