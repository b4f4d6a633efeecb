/*
 * Groups OHLC input into bars spanning a fixed time interval and writes them to the output series.
 * FilterAll rebuilds the whole output. Each bar starts at the X value of its first input point,
 * not on an interval boundary. It then takes the running high, running low and latest close of
 * every point before start plus interval. Intervals containing no points produce no bar.
 */
using System;
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Framework;

internal sealed class TimeBarFilter<T> : OhlcFilterBase<DateTime, T>
    where T : IComparable
{
    private readonly IOhlcDataSeries<DateTime, T> _dataSeries;
    private readonly TimeSpan _interval;

    /// <summary>
    /// Uses a new OhlcDataSeries as the output when none is given.
    /// </summary>
    public TimeBarFilter(
        IOhlcDataSeries<DateTime, T> dataSeries, 
        TimeSpan interval) : this(dataSeries, interval, new OhlcDataSeries<DateTime, T>())
    {            
    }

    public TimeBarFilter(
        IOhlcDataSeries<DateTime, T> dataSeries,
        TimeSpan interval,
        IOhlcDataSeries<DateTime, T> output) : base(dataSeries, output)
    {
        _dataSeries = dataSeries;
        _interval = interval;

        // Init
        FilterOnAppend(0);
    }

    public override void FilterAll()
    {
        var timestamp = DateTime.MinValue;
        var barEnd = DateTime.MinValue;
        var high = YMath.MinValue;
        var low = YMath.MaxValue;
        T close = default(T);
        var isNonEmptyBar = false;
        var openCloseBars = new System.Collections.Generic.List<OhlcBar>();

        for (int i = 0; i < _dataSeries.Count; i++)
        {
            // Opens a new bar at this point; its high, low and close are filled in by the branch
            // below in the same pass.
            if (!isNonEmptyBar)
            {
                var open = _dataSeries.OpenValues[i];
                timestamp = _dataSeries.XValues[i];
                barEnd = timestamp.Add(_interval);
                openCloseBars.Add(new OhlcBar(timestamp, open, high, low, close));
                isNonEmptyBar = true;
            }

            // This DataPoint is out of current Time-Frame then go back for 1 point
            if (_dataSeries.XValues[i] < barEnd)
            {
                high = YMath.Max(high, _dataSeries.HighValues[i]);
                low = YMath.Min(_dataSeries.LowValues[i], low);
                close = _dataSeries.CloseValues[i];
                var lastOpenCloseBar = openCloseBars.Last();
                lastOpenCloseBar.High = high;
                lastOpenCloseBar.Low = low;
                lastOpenCloseBar.Close = close;
            }
            else
            {
                high = YMath.MinValue;
                low = YMath.MaxValue;
                isNonEmptyBar = false;

                // Go back one point
                i -= 1;
            }
        }

        // Enqueue data to output buffer
        var subscriber = Destination.SuspendUpdates();
        try
        {
            Destination.Clear(false);

            if (openCloseBars.Any())
            {
                Destination.Append(openCloseBars.Select(n => n.Time),
                    openCloseBars.Select(n => n.Open),
                    openCloseBars.Select(n => n.High),
                    openCloseBars.Select(n => n.Low),
                    openCloseBars.Select(n => n.Close));
            }
        }
        finally
        {
            subscriber?.Dispose();
        }
    }
}
