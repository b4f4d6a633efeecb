using System;
using System.Collections.Generic;
using System.Linq;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.Calendars;

/// <summary>
/// Represents a filter that creates candles based on operations with provided dates which are based on numbers.
/// </summary>
/// <typeparam name="T">Specifies the type of datapoints in the initial series.</typeparam>
/// <remarks>
/// This class is used to merge some input count of candlesticks with dates based on the <see cref="IDiscontinuousDateTimeCalendar"/> logic.
/// </remarks>
/// <seealso cref="GroupedOhlcFilter{TX,T}"/>
internal sealed class CalendarOhlcFilter<T> : OhlcFilterBase<DateTime, T>
    where T : IComparable
{
    /// <summary>
    /// Number of source candles merged into one output candle. A trailing group with fewer candles
    /// than this is dropped by FilterAll, and a value of zero or less never completes a group, so
    /// the output stays empty.
    /// </summary>
    private readonly int _pointsAmount;
    private readonly IDiscontinuousDateTimeCalendar _calendar;
    private readonly IOhlcDataSeries<DateTime, T> _sourceSeries;

    /// <summary>
    /// Creates a new instance of the <see cref="CalendarOhlcFilter{T}"/> class using the source data series, number of source candles per output candle and a discontinuous date/time calendar.
    /// </summary>
    /// <param name="sourceSeries">The <see cref="IOhlcDataSeries{TCurrent,TCombined}"/> instance to filter from.</param>
    /// <param name="numberOfCandlesInNewSeriesBar">Number of source candles merged into one output candle.</param>
    /// <param name="calendar">A <see cref="IDiscontinuousDateTimeCalendar"/> instance, that calculates gaps in a time line.</param>
    public CalendarOhlcFilter(IOhlcDataSeries<DateTime, T> sourceSeries, int numberOfCandlesInNewSeriesBar, IDiscontinuousDateTimeCalendar calendar)
        : this(sourceSeries, numberOfCandlesInNewSeriesBar, calendar, new OhlcDataSeries<DateTime, T>())
    {
    }

    /// <summary>
    /// Creates a new instance of the <see cref="CalendarOhlcFilter{T}"/> class using the source data series, number of source candles per output candle, a discontinuous date/time calendar and an output data series.
    /// </summary>
    /// <param name="sourceSeries">The <see cref="IOhlcDataSeries{TCurrent,TCombined}"/> instance to filter from.</param>
    /// <param name="numberOfCandlesInNewSeriesBar">Number of source candles merged into one output candle.</param>
    /// <param name="calendar">A <see cref="IDiscontinuousDateTimeCalendar"/> instance, that calculates gaps in a time line.</param>
    /// <param name="destinationSeries">The output data series instance.</param>
    public CalendarOhlcFilter(IOhlcDataSeries<DateTime, T> sourceSeries, int numberOfCandlesInNewSeriesBar, IDiscontinuousDateTimeCalendar calendar, IOhlcDataSeries<DateTime, T> destinationSeries)
        : base(sourceSeries, destinationSeries)
    {
        _sourceSeries = sourceSeries;
        _pointsAmount = numberOfCandlesInNewSeriesBar;
        _calendar = calendar;
        FilterOnAppend(0);
    }

    /// <summary>
    /// Performs the whole filter in case the source series is new or has been changed.
    /// </summary>
    public override void FilterAll()
    {
        // High starts at the type minimum and low at the type maximum, so the first Max or Min
        // call always takes the source value.
        var high = YMath.MinValue;
        var low = YMath.MaxValue;

        var list = new List<OhlcBar>();
        int index = 0;
        // The j counter tracks how many candles are in the current group, and i walks the source.
        // j is reset only when a group completes.
        for (int j = 0, i = 0; i < _sourceSeries.Count; i++)
        {
            j++;
            high = YMath.Max(high, _sourceSeries.HighValues[i]);
            low = YMath.Min(_sourceSeries.LowValues[i], low);

            // The first candle of a group supplies the open and the start time.
            if (j == 1)
            {
                index = i;
            }

            if (j == _pointsAmount)
            {
                var open = _sourceSeries.OpenValues[index];
                var close = _sourceSeries.CloseValues[i];
                // The offset is half the calendar distance between the first and last candle of
                // the group. Gaps skipped by the calendar are not counted, so the output candle
                // sits midway in the visible time rather than the wall-clock time.
                var offset = _calendar.GetDiffBetweenValues(_sourceSeries.XValues[index], _sourceSeries.XValues[i], false) / 2d;
                var date = _calendar.GetValueByOffset(_sourceSeries.XValues[index], offset);
                list.Add(new OhlcBar(date, open, high, low, close));
                // Reset the extremes so the next group does not inherit the previous group's
                // range.
                high = YMath.MinValue;
                low = YMath.MaxValue;
                j = 0;
            }
        }

        // Clearing and appending inside one suspend block makes the output change as a single
        // update.
        using (Destination.SuspendUpdates())
        {
            Destination.Clear(false);
            // Append is skipped when no group completed, which happens when the source holds fewer
            // than _pointsAmount candles.
            if (list.Any())
            {
                Destination.Append(list.Select(oc => oc.Time), list.Select(oc => oc.Open), list.Select(oc => oc.High), list.Select(oc => oc.Low),
                    list.Select(oc => oc.Close));
            }
        }
    }
}
