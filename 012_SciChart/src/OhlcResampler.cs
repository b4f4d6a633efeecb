/*
 * Resamples a DateTime-keyed OHLC series into a destination series, merging consecutive source
 * points into bars until their summed widths reach a threshold. The constructor runs FilterAll at
 * once, so the destination is filled on construction. Each FilterAll call rebuilds the destination
 * from the whole source in one suspended update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Charting.Model.DataSeries;

internal sealed class OhlcResampler<U> : OhlcFilterBase<DateTime, U>
    where U : IComparable
{
    private readonly IOhlcDataSeries<DateTime, U> _originalDataSeries;
    /// <summary>
    /// Gives the width of the source point at an index; FilterAll sums these to decide when a bar
    /// closes.
    /// </summary>
    private readonly Func<int, U> _getXDeltaByIndex;
    private readonly U _maxSkippedXCoord;

    /// <summary>
    /// Uses a new empty OhlcDataSeries as the destination.
    /// </summary>
    public OhlcResampler(IOhlcDataSeries<DateTime, U> source,
        Func<int, U> getXDeltaByIndex,
        U maxSkippedXCoord) : this(source, getXDeltaByIndex, maxSkippedXCoord, new OhlcDataSeries<DateTime, U>())
    {
    }

    public OhlcResampler(IOhlcDataSeries<DateTime, U> source,
        Func<int, U> getXDeltaByIndex,
        U maxSkippedXCoord,
        IOhlcDataSeries<DateTime, U> destination) : base(source, destination)
    {
        _originalDataSeries = source;
        _getXDeltaByIndex = getXDeltaByIndex;
        _maxSkippedXCoord = maxSkippedXCoord;

        // The fields must be assigned before this call because FilterAll reads them.
        FilterAll();
    }

    public override void FilterAll()
    {
        var x = default(DateTime);
        var currXDelta = default(U);
        var high = YMath.MinValue;
        var low = YMath.MaxValue;
        var open = default(U);
        var close = default(U);
        // False whenever the next point must start a new bar.
        var isFirstPoint = false;
        var aggregatedPoints = new List<OhlcBar>();
        OhlcBar previousNenOhlc = null;

        var maxSkippedXCoordAsDouble = _maxSkippedXCoord.ToDouble();

        int i;
        for (i = 0; i < _originalDataSeries.Count; i++)
        {
            currXDelta = YMath.Add(currXDelta, _getXDeltaByIndex(i));

            var xAsDouble = currXDelta.ToDouble();
            close = _originalDataSeries.CloseValues[i];
            // High and low run over every point of the current bar; close is always the latest
            // point's.
            high = YMath.Max(high, _originalDataSeries.HighValues[i]);
            low = YMath.Min(low, _originalDataSeries.LowValues[i]);

            // A new bar is added to the list at once, so a final bar that never reaches the
            // threshold is still emitted.
            if (!isFirstPoint)
            {
                x = _originalDataSeries.XValues[i];
                open = _originalDataSeries.OpenValues[i];
                previousNenOhlc = new OhlcBar(x, open, high, low, close);
                aggregatedPoints.Add(previousNenOhlc);
                isFirstPoint = true;
            }
            else
            {
                // Updates the same bar object already in the list.
                previousNenOhlc.Open = open;
                previousNenOhlc.High = high;
                previousNenOhlc.Low = low;
                previousNenOhlc.Close = close;
            }

            if (xAsDouble >= maxSkippedXCoordAsDouble)
            {
                // Summed width over threshold, truncated: width 25 with threshold 10 gives 2.
                var numberOfpointsForNextNen = (int) YMath.Mult(currXDelta, 1.0 / maxSkippedXCoordAsDouble).ToDouble();

                // Adds n-1 copies sharing the bar's time, so 25/10 adds one copy.
                for (var j = 1; j < numberOfpointsForNextNen; j++)
                {
                    aggregatedPoints.Add(new OhlcBar(x, open, high, low, close));
                }

                // Resetting makes the next point start a fresh bar.
                currXDelta = default(U);
                high = YMath.MinValue;
                low = YMath.MaxValue;
                isFirstPoint = false;
            }
        }

        using (var suspender = Destination.SuspendUpdates())
        {
            Destination.Clear(false);

            // An empty source leaves the destination cleared.
            if (aggregatedPoints.Any())
            {
                // Five projections of one list keep X and OHLC values aligned by index.
                Destination.Append(
                    aggregatedPoints.Select(ohlcPoint => ohlcPoint.Time),
                    aggregatedPoints.Select(ohlcPoint => ohlcPoint.Open),
                    aggregatedPoints.Select(ohlcPoint => ohlcPoint.High),
                    aggregatedPoints.Select(ohlcPoint => ohlcPoint.Low),
                    aggregatedPoints.Select(ohlcPoint => ohlcPoint.Close));
            }
        }
    }
}
