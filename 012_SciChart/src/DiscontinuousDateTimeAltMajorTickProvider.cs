/*
 * Computes major tick values for a discontinuous date-time axis by passing the axis calendar,
 * visible range and MaxAutoTicks to AxisBandsHelper.GetAdaptiveBandValues, and supplies no minor
 * ticks.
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
internal class DiscontinuousDateTimeAltMajorTickProvider : DiscontinuousDateTimeTickProvider
{
    public override IList<double> GetMajorTicks(IAxisParams axis)
    {
        // Both casts throw InvalidCastException unless the axis passed in is a
        // DiscontinuousDateTimeAxis, so this provider works only with that axis type.
        var calendar = ((DiscontinuousDateTimeAxis)axis).Calendar;
        var maxTicks = ((DiscontinuousDateTimeAxis)axis).MaxAutoTicks;
        var visibleRange = axis.VisibleRange.AsDoubleRange();

        return AxisBandsHelper.GetAdaptiveBandValues(calendar, visibleRange, maxTicks, 0);
    }

    public override IList<double> GetMinorTicks(IAxisParams axis)
    {
        return null;
    }
}
