using System;
using System.Collections.Generic;
using System.Linq;

using SciChart.Charting.Model.DataSeries;

/// <summary>
/// Represents a filter that merges each run of a fixed number of source candles into one candle.
/// </summary>
/// <typeparam name="TX">An equatable series type. It can be any type that implements <see cref="IComparable"/> interface.</typeparam>
/// <typeparam name="T">Specifies the type of datapoints in the initial series.</typeparam>
/// <remarks>
/// The loss of detalization may be considerable so try to use the filter only when there is a real need to do that
/// (&lt; 0.1% of the output points amount or a special user request).
/// </remarks>
/// <seealso cref="CalendarOhlcFilter{T}"/>
internal sealed class GroupedOhlcFilter<TX, T> : OhlcFilterBase<TX, T>
    where TX : IComparable
    where T : IComparable
{
    #region Fields

    private readonly IOhlcDataSeries<TX, T> _sourceSeriesInternal;
    private readonly int _pointsAmount;
    /// <summary>
    /// Maps each output bar index to the source index where that bar opens. It is kept in step with
    /// the destination series and is read in insertion order by FilterOnAppend and
    /// GetStartingByDestination.
    /// </summary>
    private readonly Dictionary<int, int> _sourceOffsetsMap = new Dictionary<int, int>();

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a new instance of the <see cref="GroupedOhlcFilter{TX,T}"/> class using the source data series and number of source candles per output candle.
    /// </summary>
    /// <param name="sourceSeries">The <see cref="IOhlcDataSeries{TCombined,T}"/> instance to filter from.</param>
    /// <param name="numberOfCandlesInNewSeriesBar">Number of source candles merged into one output candle.</param>
    public GroupedOhlcFilter(IOhlcDataSeries<TX, T> sourceSeries, int numberOfCandlesInNewSeriesBar)
        : this(sourceSeries, numberOfCandlesInNewSeriesBar, new OhlcDataSeries<TX, T>())
    {
    }

    /// <summary>
    /// Creates a new instance of the <see cref="GroupedOhlcFilter{TX,T}"/> class using the source data series, number of source candles per output candle and an output data series.
    /// </summary>
    /// <param name="sourceSeries">The <see cref="IOhlcDataSeries{TCombined,T}"/> instance to filter from.</param>
    /// <param name="numberOfCandlesInNewSeriesBar">Number of source candles merged into one output candle.</param>
    /// <param name="destinationSeries">The output data series instance.</param>
    public GroupedOhlcFilter(IOhlcDataSeries<TX, T> sourceSeries, int numberOfCandlesInNewSeriesBar, IOhlcDataSeries<TX, T> destinationSeries)
        : base(sourceSeries, destinationSeries)
    {
        _sourceSeriesInternal = sourceSeries;
        _pointsAmount = numberOfCandlesInNewSeriesBar;
        FilterOnAppend(0);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Performs the whole filter in case the source series is new or has been changed.
    /// </summary>
    public override void FilterAll()
    {
        // Clearing both the output and the map and then appending from zero rebuilds every bar.
        // The map must be cleared too, or FilterOnAppend would resume after stale bars.
        using (Destination.SuspendUpdates())
        {
            Destination.Clear(false);
            _sourceOffsetsMap.Clear();
            FilterOnAppend(0);
        }
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Performs the filter when new points are added to the source series.
    /// </summary>
    /// <param name="originalStartIndex">The index since that points must be appended.</param>
    protected override void FilterOnAppend(int originalStartIndex)
    {
        // get the next destination index and the first source point after the last bar
        int destinationOffset;
        int sourceOffset;
        // The last map entry is taken to be the most recent bar. Building resumes at that bar from
        // its open, so a partial last bar is completed. For example, with a last entry of {3, 15},
        // building resumes at output 3 from source 15.
        if (_sourceOffsetsMap.Count > 0)
        {
            var lastBarInfo = _sourceOffsetsMap.Last();
            destinationOffset = lastBarInfo.Key;
            sourceOffset = lastBarInfo.Value;
        }
        else
        {
            destinationOffset = 0;
            sourceOffset = 0;
        }

        FilterFrom(sourceOffset, destinationOffset);
    }

    /// <summary>
    /// Performs the filter in case when the input source data series has been changed.
    /// </summary>
    /// <param name="originalStartIndex">The index from which the filter must be performed.</param>
    protected override void FilterOnUpdate(int originalStartIndex)
    {
        // calculate first point on destination which affected by source changes
        int sourceStart, destinationStart;
        // Locates the bar that contains the changed source point. Only that single bar is
        // recomputed.
        GetStartingByDestination(originalStartIndex, out sourceStart, out destinationStart);

        // Nothing is recomputed when the change falls past the last output bar.
        if (destinationStart >= Destination.Count)
        {
            return;
        }

        // suspending updates to prevent drawing
        using (Destination.SuspendUpdates())
        {
            var high = YMath.MinValue;
            var low = YMath.MaxValue;
            // The bar's end is clamped to the source count, so a partial last bar still gets its
            // close from the final source point.
            var count = Math.Min(sourceStart + _pointsAmount, _sourceSeriesInternal.Count);

            for (var i = sourceStart; i < count; i++)
            {
                high = YMath.Max(high, _sourceSeriesInternal.HighValues[i]);
                low = YMath.Min(_sourceSeriesInternal.LowValues[i], low);
            }

            var currentOpen = _sourceSeriesInternal.OpenValues[sourceStart];
            var close = _sourceSeriesInternal.CloseValues[count - 1];
            Destination.Update(destinationStart, currentOpen, high, low, close);
        }
    }

    /// <summary>
    /// Performs the filter on item insert, rebuilding the bars from the one that holds the inserted item.
    /// </summary>
    /// <param name="originalStartIndex">Position of an inserted item.</param>
    /// <param name="changedItemsCount">The count of inserted items. This parameter doesn't participate in any calculations.</param>
    protected override void FilterOnInsert(int originalStartIndex, int changedItemsCount)
    {
        int sourceStart, destinationStart;
        // Every bar from the affected one onward is rebuilt, because an insert shifts all later
        // group boundaries.
        GetStartingByDestination(originalStartIndex, out sourceStart, out destinationStart);
        FilterFrom(sourceStart, destinationStart);
    }

    /// <summary>
    /// Performs the filter when points in the source series were removed, rebuilding the bars from the affected one.
    /// </summary>
    /// <param name="originalStartIndex">The index since that points were removed.</param>
    /// <param name="changedItemsCount">The count of removed items. This parameter doesn't participate in any calculations.</param>
    protected override void FilterOnRemove(int originalStartIndex, int changedItemsCount)
    {
        int start, end;

        // find last bar, that determines items count in first destination point
        GetStartingByDestination(originalStartIndex, out start, out end);

        using (Destination.SuspendUpdates())
        {
            // remove all items in a destination series, from finding point up
            for (var i = Destination.Count - end; i > 0; i--)
            {
                Destination.RemoveAt(end);
                _sourceOffsetsMap.Remove(end + i - 1);
            }
            FilterFrom(start, end);
        }
    }

    /// <summary>
    /// The scan starts at 1 and returns entry i - 1, which is the last bar whose open index is
    /// at or below sourcesStartIndex (or entry 0 if none). An empty map yields 0 for both indexes.
    /// </summary>
    private void GetStartingByDestination(int sourcesStartIndex, out int sourceItemIndex, out int destinationIndex)
    {
        // find a point in destination, that was affected by the change and destination points count until that point
        var pointStatistics = _sourceOffsetsMap.ToArray();
        if (pointStatistics.Length == 0)
        {
            destinationIndex = 0;
            sourceItemIndex = 0;
            return;
        }
        int i;
        for (i = 1; i < pointStatistics.Length; i++)
        {
            if (pointStatistics[i].Value > sourcesStartIndex)
            {
                break;
            }
        }

        destinationIndex = pointStatistics[i - 1].Key;
        sourceItemIndex = pointStatistics[i - 1].Value;
    }

    /// <summary>
    /// Builds bars from the source points starting at the given source index and writes them to the destination starting at the given index.
    /// </summary>
    /// <param name="sourceStart">The first source point index.</param>
    /// <param name="destinationStart">The first destination point index.</param>
    private void FilterFrom(int sourceStart, int destinationStart)
    {
        int openIndex = 0;
        TX currentTX = default(TX);
        var currentOpen = default(T);
        var barItems = 0;
        var high = YMath.MinValue;
        var low = YMath.MaxValue;

        // suspending updates to prevent drawing
        using (Destination.SuspendUpdates())
        {
            // iterate new source points, until we have PriceBarSize points, update destination series and go to next point
            for (var i = sourceStart; i < _sourceSeriesInternal.Count; i++)
            {
                // take High of current bar
                high = YMath.Max(high, _sourceSeriesInternal.HighValues[i]);
                low = YMath.Min(_sourceSeriesInternal.LowValues[i], low);

                // check if this point is first. If yes, save X time and Tick 
                if (barItems == 0)
                {
                    openIndex = i;
                    currentTX = _sourceSeriesInternal.XValues[openIndex];
                    currentOpen = _sourceSeriesInternal.OpenValues[openIndex];
                }

                // clear storage and update destination
                if (++barItems == _pointsAmount)
                {
                    // The map entry is written before the destination point, so the map already
                    // covers this bar when the destination changes.
                    _sourceOffsetsMap[destinationStart] = openIndex;

                    // update destination series
                    UpdateAndResumeOnDestination(i, destinationStart, currentTX, currentOpen, high, low);

                    // clear storage
                    high = YMath.MinValue;
                    low = YMath.MaxValue;
                    barItems = 0;
                    destinationStart++;
                }
            }

            // if there are still some filtered items and some items unfiltered feed them to destination
            if (barItems > 0)
            {
                _sourceOffsetsMap[destinationStart] = openIndex;
                UpdateAndResumeOnDestination(_sourceSeriesInternal.Count - 1, destinationStart, currentTX, currentOpen, high, low);
            }
        }
    }

    /// <summary>
    /// Update a point on destination.
    /// </summary>
    /// <param name="sourcePointIndex">The index of the last source point of the bar.</param>
    /// <param name="destinationPointIndex">A destination point index.</param>
    /// <param name="barTime">Bar open time.</param>
    /// <param name="barOpen">Bar open.</param>
    /// <param name="barHigh">Bar high.</param>
    /// <param name="barLow">Bar low.</param>
    private void UpdateAndResumeOnDestination(int sourcePointIndex, int destinationPointIndex, TX barTime, T barOpen, T barHigh, T barLow)
    {
        // calculating new bar attributes
        var span = XMath.Subtract(_sourceSeriesInternal.XValues[sourcePointIndex], barTime);
        // The bar's X is the midpoint between its first and last source X. For example, X 10
        // through 14 gives 12.
        var halfSpan = XMath.Mult(span, 0.5);
        var x = XMath.Add(barTime, halfSpan);
        var close = _sourceSeriesInternal.CloseValues[sourcePointIndex];

        // update destination series
        if (destinationPointIndex < Destination.XValues.Count)
        {
            // Replace this point
            Destination.RemoveAt(destinationPointIndex);
            Destination.Insert(destinationPointIndex, x, barOpen, barHigh, barLow, close);
        }

        // else append new point
        else
        {
            Destination.Append(x, barOpen, barHigh, barLow, close);
        }
    }
    #endregion

    /// <summary>
    /// Gets a map with destination index (Key) and the source index where that bar opens (Value).
    /// </summary>
    internal Dictionary<int, int> BarEndIndexes
    {
        get
        {
            return _sourceOffsetsMap;
        }
    }
}
