/*
 * Produces a uniform-X series whose Y values are the source's Y values multiplied by a fixed
 * factor. It keeps the source's X start, step and metadata. Each FilterAll call rebuilds the
 * result from the whole source.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Data.Numerics.GenericMath;

internal class UniformXyFilter<TY> : IFilter
    where TY : IComparable
{
    private readonly IUniformXyDataSeries<TY> _series;

    private readonly IMath<TY>                   _math   = GenericMathExt<TY>.Math;
    private readonly TY                          _by;
    private readonly UniformXyDataSeries<TY>     _result = new UniformXyDataSeries<TY>(0);
    public IDataSeries FilteredDataSeries { get { return _result; } }

    public UniformXyFilter(IUniformXyDataSeries<TY> series, TY by)
    {
        _series = series;
        // X start and step are copied only once here, so later changes to them in the source are
        // not carried over.
        _result.XStart = _series.XStart;
        _result.XStep = _series.XStep;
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
        // The count comes from XValues but indexes YValues, so both must have the same length; for
        // example, a Y of 3 with factor 2 gives 6.
        for (int i = 0, sz = _series.XValues.Count; i < sz; i++)
        {
            newYValues.Add(_math.Mult(_series.YValues[i], _by));
        }
        var metadata = _series.Metadata;

        // Clearing first makes each pass replace the previous output rather than extend it.
        _result.Clear();
        _result.Append(newYValues, metadata);
    }
}
