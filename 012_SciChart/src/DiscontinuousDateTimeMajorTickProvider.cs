/*
 * Computes major tick values for a discontinuous date-time axis from its calendar, visible range
 * and MaxAutoTicks through AxisBandsHelper.GetBandValues.
 * DiscontinuousDateTimeAltMajorTickProvider passes the same arguments to GetAdaptiveBandValues
 * instead.
 */
using SciChart.Charting.Numerics.Calendars;
using SciChart.Charting.Numerics.TickProviders.DiscontinuousAxisTickProvider;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
using SciChart.Data.Model;
using System.Collections.Generic;

/// <summary>
/// Internal class. Represents a strategy to get MajorTick/MinorTick values for a <see cref="DiscontinuousDateTimeAxis"/>
/// </summary>
internal class DiscontinuousDateTimeMajorTickProvider : DiscontinuousDateTimeTickProvider
{
    public override IList<double> GetMajorTicks(IAxisParams axis)
    {
        // Both casts throw InvalidCastException for any axis other than a
        // DiscontinuousDateTimeAxis.
        var calendar = ((DiscontinuousDateTimeAxis)axis).Calendar;
        var maxTicks = ((DiscontinuousDateTimeAxis)axis).MaxAutoTicks;
        var visibleRange = axis.VisibleRange.AsDoubleRange();

        return AxisBandsHelper.GetBandValues(calendar, visibleRange, maxTicks, 0);
    }

    public override IList<double> GetMinorTicks(IAxisParams axis)
    {
        return null;
    }
}
