/*
 * Scales the Y and Z values of an XYZ series by two separate factors into a result series that is
 * registered with the base class. X values and metadata are copied unchanged. FilterAll rebuilds
 * the result from the whole source on each call.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Data.Numerics.GenericMath;

internal class XyzFilter<TX, TY, TZ> : FilterBase
    where TX : IComparable
    where TY : IComparable
    where TZ : IComparable
{
    private readonly IXyzDataSeries<TX, TY, TZ>   _series;

    private readonly IMath<TY>                    _math   = GenericMathExt<TY>.Math;
    private readonly IMath<TZ>                    _math2   = GenericMathExt<TZ>.Math;
    private readonly TY                           _by;
    private readonly TZ                           _by2;
    /// <summary>
    /// Unlike the other filters, this result accepts unsorted X regardless of the source's setting.
    /// </summary>
    private readonly XyzDataSeries<TX, TY, TZ>    _result = new XyzDataSeries<TX, TY, TZ>() { AcceptsUnsortedData = true };
    public XyzFilter(IXyzDataSeries<TX, TY, TZ> series, TY by, TZ by2)
    : base(series)
    {
        _series = series;
        FilteredDataSeries = _result;

        _by = by;
        _by2 = by2;


        // This runs after the factors are assigned, so any filtering that this call triggers in
        // the base class reads them.
        FilterOnAppend(0);
    }
    public override void FilterAll()
    {
        var newXValues = new List<TX>();
        var newYValues = new List<TY>();
        var newZValues = new List<TZ>();
        for (int i = 0, sz = _series.XValues.Count; i < sz; i++)
        {
            newXValues.Add(_series.XValues[i]);
            newYValues.Add(_math.Mult(_series.YValues[i], _by));
            // Y and Z use separate factors and separate math for their own types; for example, Y 5
            // and Z 3 with factors 2 and 10 give 10 and 30.
            newZValues.Add(_math2.Mult(_series.ZValues[i], _by2));
        }
        var metadata = _series.Metadata;

        _result.Clear();
        _result.Append(newXValues, newYValues, newZValues, metadata);
    }
}
