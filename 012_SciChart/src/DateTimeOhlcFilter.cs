using System;
using System.Collections.Generic;

using SciChart.Charting.Model.DataSeries;

/// <summary>
/// Represents a filter that creates candles that cover all values passed on its input.
/// </summary>
/// <typeparam name="T">Specifies the type of datapoints in the initial series.</typeparam>
internal sealed class DateTimeOhlcFilter<T> : OhlcFilterBase<DateTime, T>
    where T : IComparable
{
    #region Fields

    private readonly IOhlcDataSeries<DateTime, T> _sourceSeriesInternal;
    /// <summary>
    /// Price range threshold. A candle closes once its high or low moves strictly more than this
    /// away from the open.
    /// </summary>
    private readonly T _pricePerBar;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a new instance of the <see cref="DateTimeOhlcFilter{T}"/> class using the source data series and height of candles.
    /// </summary>
    /// <param name="sourceSeries">The <see cref="IOhlcDataSeries{TCombined,T}"/> instance to filter from.</param>
    /// <param name="candleHeight">Height of candles.</param>
    public DateTimeOhlcFilter(IOhlcDataSeries<DateTime, T> sourceSeries, T candleHeight)
        : this(sourceSeries, candleHeight, new OhlcDataSeries<DateTime, T>())
    {
    }

    /// <summary>
    /// Creates a new instance of the <see cref="DateTimeOhlcFilter{T}"/> class using the source data series, height of candles and an output data series.
    /// </summary>
    /// <param name="sourceSeries">The <see cref="IOhlcDataSeries{TCombined,T}"/> instance to filter from.</param>
    /// <param name="candleHeight">Height of candles.</param>
    /// <param name="destinationSeries">The output data series instance.</param>
    public DateTimeOhlcFilter(IOhlcDataSeries<DateTime, T> sourceSeries, T candleHeight, IOhlcDataSeries<DateTime, T> destinationSeries)
        : base(sourceSeries, destinationSeries)
    {
        _sourceSeriesInternal = sourceSeries;
        _pricePerBar = candleHeight;
        FilterOnAppend(0);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Performs the whole filter in case the source series is new or has been changed.
    /// </summary>
    public override void FilterAll()
    {
        T high, low, currentOpen;

        // Placeholders only: each candle takes its open, high and low from its first source bar.
        high = currentOpen = YMath.MinValue;
        low = YMath.MaxValue;
        var isNewCandle = true;
        
        List<DateTime> x = new List<DateTime>();
        List<T> open = new List<T>();
        List<T> yHigh = new List<T>();
        List<T> yLow = new List<T>();
        List<T> yClose = new List<T>();
        for (var i = 0; i < _sourceSeriesInternal.Count; i++)
        {
            // A single source bar whose high is already more than the threshold from its own open
            // starts a fresh candle from that bar alone. It is emitted after the if-chain.
            if (YMath.Abs(YMath.Subtract(_sourceSeriesInternal.HighValues[i], _sourceSeriesInternal.OpenValues[i])).CompareTo(_pricePerBar) > 0)
            {
                currentOpen = _sourceSeriesInternal.OpenValues[i];
                high = _sourceSeriesInternal.HighValues[i];
                low = _sourceSeriesInternal.LowValues[i];
            }
            else if (YMath.Abs(YMath.Subtract(_sourceSeriesInternal.LowValues[i], _sourceSeriesInternal.OpenValues[i])).CompareTo(_pricePerBar) > 0)
            {
                currentOpen = _sourceSeriesInternal.OpenValues[i];
                high = _sourceSeriesInternal.HighValues[i];
                low = _sourceSeriesInternal.LowValues[i];
            }
            else
            {
                // Otherwise the bar opens a new candle after one was emitted, or extends the
                // running candle.
                if (isNewCandle)
                {
                    currentOpen = _sourceSeriesInternal.OpenValues[i];
                    high = _sourceSeriesInternal.HighValues[i];
                    low = _sourceSeriesInternal.LowValues[i];
                    isNewCandle = false;
                }
                high = YMath.Max(high, _sourceSeriesInternal.HighValues[i]);
                low = YMath.Min(_sourceSeriesInternal.LowValues[i], low);

                if (YMath.Abs(YMath.Subtract(high, currentOpen)).CompareTo(_pricePerBar) > 0)
                {
                    x.Add(_sourceSeriesInternal.XValues[i]);
                    open.Add(currentOpen);
                    yHigh.Add(high);
                    yLow.Add(low);
                    yClose.Add(_sourceSeriesInternal.CloseValues[i]);
                    isNewCandle = true;
                    continue;
                }
                if (YMath.Abs(YMath.Subtract(low, currentOpen)).CompareTo(_pricePerBar) > 0)
                {
                    x.Add(_sourceSeriesInternal.XValues[i]);
                    open.Add(currentOpen);
                    yHigh.Add(high);
                    yLow.Add(low);
                    yClose.Add(_sourceSeriesInternal.CloseValues[i]);
                    isNewCandle = true;
                    continue;
                }

                // The last source point always emits the running candle, so trailing data is not
                // lost.
                if (i == _sourceSeriesInternal.Count - 1)
                {
                    x.Add(_sourceSeriesInternal.XValues[i]);
                    open.Add(currentOpen);
                    yHigh.Add(high);
                    yLow.Add(low);
                    yClose.Add(_sourceSeriesInternal.CloseValues[i]);
                }
                continue;
            }
            // Reached only from the two restart branches, so a restarted bar becomes its own
            // output candle.
            x.Add(_sourceSeriesInternal.XValues[i]);
            open.Add(currentOpen);
            yHigh.Add(high);
            yLow.Add(low);
            yClose.Add(_sourceSeriesInternal.CloseValues[i]);
            isNewCandle = true;
        }

        using (Destination.SuspendUpdates())
        {
            Destination.Clear(false);
            Destination.Append(x, open, yHigh, yLow, yClose);
        }
    }

    private IEnumerable<T> GetBarValues(T open, int index)
    {
        return new[] { open, _sourceSeriesInternal.HighValues[index], _sourceSeriesInternal.LowValues[index], _sourceSeriesInternal.CloseValues[index] };
    }
    #endregion
}
