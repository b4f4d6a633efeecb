/*
 * Builds a filtered copy of a chart data series in which every Y-type value is multiplied by one
 * fixed value, while X values and metadata are passed through unchanged. FilterWrapper asks
 * FilterFactory for an inner filter that matches the kind of the source series, takes that
 * filter's output series as its own, and forwards FilterAll to it. The HLC and OHLC filters
 * rebuild their whole output on each FilterAll call. Their append, update, insert and remove
 * handlers throw NotSupportedException, so full recomputation is the only path they offer.
 */
using System;
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Data.Numerics.GenericMath;

/// <summary>
/// Provides a fast filter for performing a simple mathematical manipulation of the X,Y,Open,High,Low,Close arrays
/// of a <see cref="IDataSeries{TX,TY}"/> suitable for chart data manipulation
/// </summary>
internal sealed class FilterWrapper<TX, TY> : FilterBase where TX : IComparable where TY : IComparable
{
    /// <summary>
    /// Inner filter chosen by FilterFactory; it owns the series exposed as FilteredDataSeries.
    /// </summary>
    private readonly IFilter _filter;

    #region Filter Constructors
    public FilterWrapper(IDataSeries<TX, TY> dataSeries, TY value)
        : base(dataSeries)
    {
        _filter = FilterFactory.CreateFilter<TX, TY>(dataSeries, value);
        FilteredDataSeries = _filter.FilteredDataSeries;
        // Called only after FilteredDataSeries is assigned, so this first pass sees the inner
        // filter's output series rather than an unset one.
        FilterOnAppend(0);
    }

    public FilterWrapper(IUniformXyDataSeries<TY> dataSeries, TY value)
        : base((IUniformXyDataSeries)dataSeries)
    {
        _filter = FilterFactory.CreateUniformXyFilter<TY>(dataSeries, value);
        FilteredDataSeries = _filter.FilteredDataSeries;
        // Same order as the other constructor: pick the filter, publish its output, then run the
        // first pass.
        FilterOnAppend(0);
    }
    #endregion

    /// <summary>
    /// Updates the filter. Call if data has changed in the source dataseries
    /// </summary>
    public override void FilterAll()
    {
        _filter.FilterAll();
    }
}

internal static class FilterFactory
{
    public static IFilter CreateUniformXyFilter<TY>(IUniformXyDataSeries<TY> dataSeries, TY value) where TY : IComparable
    {
        return new UniformXyFilter<TY>(dataSeries, value);
    }

    /// <summary>
    /// Checks run in a fixed order (XY, then OHLC, then HLC, then XYY), so a series matching more
    /// than one kind gets the first filter that matches.
    /// </summary>
    public static IFilter CreateFilter<TX, TY>(IDataSeries<TX, TY> dataSeries, TY value) where TX : IComparable where TY : IComparable
    {
        var xyDataSeries = dataSeries as IXyDataSeries;
        if (xyDataSeries != null)
        {
            return new XyFilter<TX, TY>((IXyDataSeries<TX, TY>) dataSeries, value);
        }
        var ohlcDataSeries = dataSeries as IOhlcDataSeries;
        if (ohlcDataSeries != null)
        {
            return new OhlcFilter<TX, TY>((IOhlcDataSeries<TX, TY>) dataSeries, value);
        }

        if (dataSeries is IHlcDataSeries)
        {
            return new HlcFilter<TX, TY>((IHlcDataSeries<TX, TY>) dataSeries, value);
        }

        if (dataSeries is IXyyDataSeries)
        {
            return new XyyFilter<TX, TY>((IXyyDataSeries<TX, TY>) dataSeries, value);
        }

        // Any other series kind ends here, with the series' runtime type formatted into the
        // exception message.
        throw new NotImplementedException(string.Format(StringResources.GetString(60771), dataSeries.GetType()));
    }
}

internal class HlcFilter<TX, TY> : IFilter where TX : IComparable where TY : IComparable
{
    private readonly IHlcDataSeries<TX, TY> _dataSeries;
    private readonly TY _multiplicand;
    /// <summary>
    /// Generic arithmetic for TY, so the multiply works for any numeric Y type that GenericMathExt
    /// supports.
    /// </summary>
    private readonly IMath<TY> _ymath = GenericMathExt<TY>.Math;
    /// <summary>
    /// Output series owned by this filter and reused across calls; FilterAll clears and refills it
    /// rather than replacing it.
    /// </summary>
    private readonly HlcDataSeries<TX, TY> _filteredDataSeries = new HlcDataSeries<TX, TY>();

    public HlcFilter(IHlcDataSeries<TX, TY> dataSeries, TY value)
    {
        _dataSeries = dataSeries;
        _multiplicand = value;
        // Copies the source's unsorted-data setting, so the output accepts the same X ordering as
        // its source.
        _filteredDataSeries.AcceptsUnsortedData = dataSeries.AcceptsUnsortedData;
    }

    public IDataSeries FilteredDataSeries
    {
        get { return _filteredDataSeries; }
    }

    public void FilterOnAppend(int originalStartIndex)
    {
        // Only FilterAll is supported, so a change to the source has to be followed by a full
        // recompute.
        throw new NotSupportedException();
    }

    public void FilterOnUpdate(int originalStartIndex)
    {
        throw new NotSupportedException();
    }

    public void FilterOnInsert(int originalStartIndex, int changedItemsCount)
    {
        throw new NotSupportedException();
    }

    public void FilterOnRemove(int originalStartIndex, int changedItemsCount)
    {
        throw new NotSupportedException();
    }

    public void FilterAll()
    {
        // X values are copied as they are, so the output keeps the source's point positions.
        TX[] xValues = (from x in _dataSeries.XValues
            select x).ToArray();

        // Y, High and Low are each scaled by the multiplicand. With a multiplicand of 2, the point
        // (x=1, y=3, high=5, low=1) becomes (1, 6, 10, 2). A negative multiplicand flips the sign,
        // so high ends up below low.
        TY[] yValues = (from y in _dataSeries.YValues
            select _ymath.Mult(y, _multiplicand)).ToArray();

        TY[] highValues = (from high in _dataSeries.HighValues
            select _ymath.Mult(high, _multiplicand)).ToArray();

        TY[] lowValues = (from low in _dataSeries.LowValues
            select _ymath.Mult(low, _multiplicand)).ToArray();

        var metadata = _dataSeries.Metadata;

        // Clearing before appending means each call replaces the previous result instead of adding
        // to it.
        _filteredDataSeries.Clear(false);
        _filteredDataSeries.Append(xValues, yValues, highValues, lowValues, metadata);
    }
}

internal class OhlcFilter<TX, TY> : IFilter where TX : IComparable where TY : IComparable
{
    private readonly IOhlcDataSeries<TX, TY> _dataSeries;
    private readonly TY _multiplicand;
    private readonly IMath<TY> _ymath = GenericMathExt<TY>.Math;
    private readonly OhlcDataSeries<TX, TY> _filteredDataSeries = new OhlcDataSeries<TX, TY>();

    public OhlcFilter(IOhlcDataSeries<TX, TY> dataSeries, TY value)
    {
        _dataSeries = dataSeries;
        _multiplicand = value;
        _filteredDataSeries.AcceptsUnsortedData = dataSeries.AcceptsUnsortedData;
    }

    public IDataSeries FilteredDataSeries
    {
        get { return _filteredDataSeries; }
    }

    public void FilterOnAppend(int originalStartIndex)
    {
        throw new NotSupportedException();
    }

    public void FilterOnUpdate(int originalStartIndex)
    {
        throw new NotSupportedException();
    }

    public void FilterOnInsert(int originalStartIndex, int changedItemsCount)
    {
        throw new NotSupportedException();
    }

    public void FilterOnRemove(int originalStartIndex, int changedItemsCount)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Works the same way as the HLC version: X stays as it is and all four price arrays are
    /// scaled. With a multiplicand of 0.5, open 10 and close 12 become 5 and 6.
    /// </summary>
    public void FilterAll()
    {
        var xValues = _dataSeries.XValues.ToList();
        var openValues = _dataSeries.OpenValues.Select(x => _ymath.Mult(x, _multiplicand)).ToList();
        var highValues = _dataSeries.HighValues.Select(x => _ymath.Mult(x, _multiplicand)).ToList();
        var lowValues = _dataSeries.LowValues.Select(x => _ymath.Mult(x, _multiplicand)).ToList();
        var closeValues = _dataSeries.CloseValues.Select(x => _ymath.Mult(x, _multiplicand)).ToList();
        var metadata = _dataSeries.Metadata;

        // The output is emptied first so it holds exactly one scaled copy of the current source
        // data.
        _filteredDataSeries.Clear(false);
        _filteredDataSeries.Append(xValues, openValues, highValues, lowValues, closeValues, metadata);
    }
}
