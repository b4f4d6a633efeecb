/*
 * Scales both Y bands of an XYY series by the same fixed factor into a separate result series. X
 * values and metadata are copied unchanged. FilterAll rebuilds the result from the whole source on
 * each call.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Data.Numerics.GenericMath;

internal class XyyFilter<TX, TY> : IFilter
    where TX : IComparable
    where TY : IComparable
{
    private readonly IXyyDataSeries<TX, TY> _series;

    private readonly IMath<TY>              _math   = GenericMathExt<TY>.Math;
    private readonly TY                     _by;
    private readonly XyyDataSeries<TX, TY>  _result = new XyyDataSeries<TX, TY>();
    public IDataSeries FilteredDataSeries { get { return _result; } }

    public XyyFilter(IXyyDataSeries<TX, TY> series, TY by)
    {
        _series = series;
        // Copying the source's setting lets the result take X values in whatever order the source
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
        var newXValues = new List<TX>();
        var newY1Values = new List<TY>();
        var newYValues = new List<TY>();
        // The bound comes from XValues while Y and Y1 are indexed with it, so all three must have
        // the same length.
        for (int i = 0, sz = _series.XValues.Count; i < sz; i++)
        {
            newXValues.Add(_series.XValues[i]);
            newY1Values.Add(_math.Mult(_series.Y1Values[i], _by));
            newYValues.Add(_math.Mult(_series.YValues[i], _by));
        }
        var metadata = _series.Metadata;

        _result.Clear();
        // Append takes Y before Y1, unlike the order in which the lists were filled; for example,
        // Y 10 and Y1 6 with factor 2 give 20 and 12.
        _result.Append(newXValues, newYValues, newY1Values, metadata);
    }
}
