/*
 * Builds an OHLC series in which each bar is the first source's bar divided, field by field, by
 * the second source's bar at the same index. FilterAll rebuilds the whole result from scratch.
 * FilteredDataSeries always hands out that one result instance.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Data.Numerics.GenericMath;

internal class OhlcRatioFilter<TX, TY> : WholeSeriesFilter
    where TX : IComparable
    where TY : IComparable
{
    private readonly IOhlcDataSeries<TX, TY> _series1;
    private readonly IOhlcDataSeries<TX, TY> _series2;
    private readonly OhlcDataSeries<TX, TY> _result;
    private static readonly IMath<TY> _math = GenericMathExt<TY>.Math;

    public OhlcRatioFilter(IOhlcDataSeries<TX, TY> series, IOhlcDataSeries<TX, TY> series2)
    {
        _series1 = series;
        _series2 = series2;
        _result = new OhlcDataSeries<TX, TY>();
    }

    public override IDataSeries FilteredDataSeries
    {
        get { return _result; }
    }

    public override void FilterAll()
    {
        // Bars are paired by index, so unequal counts abort the pass and leave the previous result
        // as it was.
        if (_series1.Count != _series2.Count)
        {
            return;
        }

        // Clearing and refilling happen while updates are suspended, and disposing the suspender
        // resumes them.
        using (var x = _result.SuspendUpdates())
        {
            _result.Clear();
            
            for (int i = 0; i < _series1.Count; i++)
            {
                // X comes from the first series only; for example, opens of 10 and 5 give an open
                // of 2.
                _result.Append(_series1.XValues[i], 
                    _math.Div(_series1.OpenValues[i], _series2.OpenValues[i]), 
                    _math.Div(_series1.HighValues[i], _series2.HighValues[i]), 
                    _math.Div(_series1.LowValues[i], _series2.LowValues[i]), 
                    _math.Div(_series1.CloseValues[i], _series2.CloseValues[i]));
            }
        }
    }
}
