/*
 * Turns an OHLC series into Renko bricks of a fixed box size, taking either the close price or the
 * high/low pair of each input point. FilterOnAppend walks input points from a resume position and
 * appends one brick for each whole box the price has moved beyond the current brick's range.
 * Insert and update notifications first call DeleteLastKRenkoBars to roll back bricks made by the
 * affected input points, then re-run FilterOnAppend from the returned input index. _lastIndex and
 * _renkoIndexList are the shared state that lets those rollbacks and resumes line up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters.AggregationFilters;
using SciChart.Core.Extensions;

/// <summary>
/// Builds Renko bricks from the input series; every brick appended to Destination has a matching entry
/// in _renkoIndexList holding the input index that produced it.
/// </summary>
internal sealed class RenkoFilter<T> : OhlcFilterBase<DateTime, T> 
    where T : IComparable
{
    private readonly IOhlcDataSeries<DateTime, T> _openCloseSeries;
    private readonly T _boxSize;
    /// <summary>
    /// Input index of the latest point that produced bricks; FilterOnAppend resumes at the point
    /// after it, and it is passed to the metadata callback.
    /// </summary>
    private int _lastIndex;
    /// <summary>
    /// Returns (upper, lower) prices for an input index; for the close source both items hold the
    /// same value.
    /// </summary>
    private readonly Func<int, Tuple<T, T>> _getPrice;
    private readonly Func<int, int, IPointMetadata> _getMetadata;
    /// <summary>
    /// Parallel to Destination: entry n is the input index whose move created brick n, so bricks can be
    /// rolled back per input point.
    /// </summary>
    private readonly List<int> _renkoIndexList = new List<int>();

    public RenkoFilter(
        IOhlcDataSeries<DateTime, T> dataSeries,
        T boxSize,
        RenkoSource renkoSource,
        IOhlcDataSeries<DateTime, T> output,
        Func<int, int, IPointMetadata> getMetadata) : base(dataSeries, output)
    {
        _openCloseSeries = dataSeries;
        _boxSize = boxSize;
        // A renkoSource other than these two values leaves _getPrice unassigned.
        if (renkoSource == RenkoSource.Close)
        {
            _getPrice = GetClosePrice;
        }
        else if (renkoSource == RenkoSource.HighLow)
        {
            _getPrice = GetHighLowPrice;
        }
        _getMetadata = getMetadata;

        // Init
        FilterOnAppend(0);
    }

    private Tuple<T, T> GetClosePrice(int index)
    {
        var open = _openCloseSeries.CloseValues[index];
        return new Tuple<T, T>(open, open);
    }

    private Tuple<T, T> GetHighLowPrice(int index)
    {
        var high = _openCloseSeries.HighValues[index];
        var low = _openCloseSeries.LowValues[index];
        return new Tuple<T, T>(high, low);
    }
    
    public override void FilterAll()
    {
        Destination.Clear(false);
        _lastIndex = -1;
        _renkoIndexList.Clear();

        FilterOnAppend(0);
    }

    protected override void FilterOnInsert(int startIndex, int count)
    {
        var index = DeleteLastKRenkoBars(startIndex);
        if (index >= 0)
        {
            FilterOnAppend(index);
        }
    }

    protected override void FilterOnUpdate(int index)
    {
        var filterIndex = DeleteLastKRenkoBars(index);
        if (filterIndex >= 0)
        {
            FilterOnAppend(filterIndex);
        }
    }

    protected override void FilterOnAppend(int index)
    {
        T high, low;

        // Index 0 restarts from scratch; any other index resumes after the last brick-producing
        // point, or from 0 if no bricks exist yet.
        var startIndex = index == 0 ? index : (Destination.Count > 0 ? _lastIndex + 1 : 0);

        // Need to set highest and lowest values of the current Renko bar
        if (startIndex == 0)
        {
            // No bricks are made from an empty input.
            if (_openCloseSeries.Count == 0)
                return;

            // The first point only sets the starting range and makes no brick.
            var gotHighLow = _getPrice(startIndex);
            low = gotHighLow.Item2;
            high = gotHighLow.Item1;
        }
        else
        {
            // When resuming, the range is the body of the last brick.
            var openPrice = Destination.OpenValues.Last();
            var closePrice = Destination.CloseValues.Last();
            low = YMath.Min(openPrice, closePrice);
            high = YMath.Max(openPrice, closePrice);
        }

        // Filter
        for (int i = startIndex; i < _openCloseSeries.Count; i++)
        {
            var xValue = _openCloseSeries.XValues[i];

            var gotHighLow = _getPrice(i);

            // Count price difference
            var upDiff = YMath.Subtract(gotHighLow.Item1, high);
            var downDiff = YMath.Subtract(low, gotHighLow.Item2);

            // When price goes up
            if (upDiff.CompareTo(_boxSize) >= 0)
            {
                // Whole boxes only: with box 10, high 100 and a new price of 125, upDiff is 25,
                // giving 2 bricks (100–110, 110–120) and leaving high at 120.
                var renkoBarNumber = (int)YMath.Mult(upDiff, 1d / _boxSize.ToDouble()).ToDouble();

                for (var k = 0; k < renkoBarNumber; k++)
                {
                    // Calculated data 
                    low = high;
                    high = YMath.Add(low, _boxSize);
                    if (low.CompareTo(high) > 0)
                    {
                        ValueSwapper.Swap(ref low, ref high);
                    }

                    var metadata = _getMetadata?.Invoke(_lastIndex, i + 1);

                    // Up bricks open at their low and close at their high.
                    Destination.Append(xValue, low, high, low, high, metadata);
                    _renkoIndexList.Add(i);
                }

                _lastIndex = i;
            }
            // Price goes down
            else if (downDiff.CompareTo(_boxSize) >= 0)
            {
                // Now calculate number of renko bars
                var renkoBarNumber = (int)YMath.Mult(downDiff, 1d / _boxSize.ToDouble()).ToDouble();

                for (var k = 0; k < renkoBarNumber; k++)
                {
                    // Calculated data 
                    high = low;
                    low = YMath.Subtract(high, _boxSize);
                    if (low.CompareTo(high) > 0)
                    {
                        ValueSwapper.Swap(ref low, ref high);
                    }

                    var metadata = _getMetadata?.Invoke(_lastIndex, i + 1);

                    // Down bricks open at their high and close at their low.
                    Destination.Append(xValue, high, high, low, low, metadata);
                    _renkoIndexList.Add(i);
                }

                _lastIndex = i;
            }
        }
    }

    /// <summary>
    /// Removes every brick produced by input index `index` or later and returns the input index
    /// from which filtering must restart. Example: list [3,3,7,9] and index 8 removes only the last
    /// brick, sets _lastIndex to 7 and returns 8. If no brick qualifies, nothing is removed and
    /// `index` is returned.
    /// </summary>
    private int DeleteLastKRenkoBars(int index)
    {
        var indexOfLatestOHLCBar = -1;
        for (var i = _renkoIndexList.Count - 1; i >= 0; i--) // Starting from the end
        {
            var latestPointIndex = _renkoIndexList[i];
            if (latestPointIndex < index)
                break;

            indexOfLatestOHLCBar = i;
        }

        if (indexOfLatestOHLCBar < 0)
            return index; // Could not find; return the same index

        // The restart point is the input point after the one that made the last kept brick, or 0
        // when every brick is removed.
        var indexOfFirstPointToRemove = indexOfLatestOHLCBar > 0 ? _renkoIndexList[indexOfLatestOHLCBar - 1] + 1 : 0;

        var resultIndex = Math.Min(indexOfFirstPointToRemove, index);

        var dataSeriesCount = Destination.Count;
        Destination.RemoveRange(indexOfLatestOHLCBar, dataSeriesCount - indexOfLatestOHLCBar);

        _renkoIndexList.RemoveRange(indexOfLatestOHLCBar, dataSeriesCount - indexOfLatestOHLCBar);
        // With no bricks left, LastOrDefault yields 0.
        _lastIndex = _renkoIndexList.LastOrDefault();
        return resultIndex;
    }
}
