/*
 * Builds a series whose Y values are the first series' Y divided by the second series' Y, using
 * the first series' X values. Points are paired by index, so the second series' X values are never
 * read.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;

/// <summary>
/// Divides the Y values of the first series by the Y values of the second series, point by point
/// </summary>
internal class SeriesRatioFilter<X, Y> : WholeSeriesFilter where X : System.IComparable where Y : System.IComparable
{
    private readonly IXyDataSeries<X, Y> _first;
    private readonly IXyDataSeries<X, Y> _second;
    private readonly IXyDataSeries<X, Y> _result;
    private static readonly SciChart.Data.Numerics.GenericMath.IMath<Y> Math = SciChart.Data.Numerics.GenericMath.GenericMathExt<Y>.Math;

    public SeriesRatioFilter(IXyDataSeries<X, Y> first, IXyDataSeries<X, Y> second)
    {
        _first = first;
        _second = second;
        _result = new XyDataSeries<X, Y>();
    }


    #region Implementation of IFilter

    public override IDataSeries FilteredDataSeries { get { return _result; } }


    public override void FilterAll()
    {
        // When the counts differ, the method returns without clearing, so the result keeps
        // whatever an earlier run produced.
        if (_first.Count != _second.Count)
        {
            return;
        }

        // Clear and the appends run while updates of the result are suspended. The suspension ends
        // when the using block disposes its token.
        using (_result.SuspendUpdates())
        {
            _result.Clear();
            var i = 0;
            while (i < _first.Count)
            {
                _result.Append(_first.XValues[i], Math.Div(_first.YValues[i], _second.YValues[i]));
                ++i;
            }
        }
    }
    #endregion
}
