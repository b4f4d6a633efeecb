/*
 * Scales the Y values of an XY series by a fixed factor into a separate result series. X values
 * and metadata are copied unchanged. FilterAll rebuilds the result from the whole source on each
 * call, and FilteredDataSeries always returns the same result instance.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Data.Numerics.GenericMath;

internal class XyFilter<TX, TY> : IFilter
    where TX : IComparable
    where TY : IComparable
{
    private readonly IXyDataSeries<TX, TY>   _series;

    private readonly IMath<TY>               _math   = GenericMathExt<TY>.Math;
    private readonly TY                      _by;
    private readonly XyDataSeries<TX, TY>    _result = new XyDataSeries<TX, TY>();
    public IDataSeries FilteredDataSeries { get { return _result; } }

    public XyFilter(IXyDataSeries<TX, TY> series, TY by)
    {
        _series = series;
        // Matching the source's setting lets the result take X values in the same order the source
        // holds them.
        _result.AcceptsUnsortedData = series.AcceptsUnsortedData;
        _by = by;
    }

    public void FilterOnAppend(int originalStartIndex)
    {
        throw new NotImplementedException();
    }

    public void FilterOnUpdate(int originalStartIndex)
    {
        throw new NotImplementedException();
    }

    public void FilterOnInsert(int originalStartIndex, int changedItemsCount)
    {
        throw new NotImplementedException();
    }

    public void FilterOnRemove(int originalStartIndex, int changedItemsCount)
    {
        throw new NotImplementedException();
    }

    public void FilterAll()
    {
        var newYValues = new List<TY>();
        var newXValues = new List<TX>();
        // Each point keeps its X and gets its Y times the factor; for example, (1, 4) with factor
        // 0.5 becomes (1, 2).
        for (int i = 0, sz = _series.XValues.Count; i < sz; i++)
        {
            newXValues.Add(_series.XValues[i]);
            newYValues.Add(_math.Mult(_series.YValues[i], _by));
        }
        var metadata = _series.Metadata;

        // The result is cleared and then refilled in one append, so each pass replaces the
        // previous points rather than adding to them.
        _result.Clear();
        _result.Append(newXValues, newYValues, metadata);
    }
}
