/*
 * Builds shifted copies of HLC, OHLC, uniform-XY, XY and XYY data series by adding one constant to
 * every Y-type value. Each filter keeps a reference to its source series, the offset, and a target
 * series that it creates and owns, and it exposes that target through FilteredDataSeries.
 * FilterAll reads every point from the source, copies X values unchanged, adds the offset to each
 * Y column through IMath, and then replaces the target's contents in one Append. Settings such as
 * AcceptsUnsortedData, or XStart and XStep, are copied only in the constructor, so FilterAll does
 * not pick up later changes to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Data.Numerics.GenericMath;

/// <summary>
/// Filters IHlcDataSeries
/// </summary>
internal partial class HlcDataSeriesFilter<TX, TY> : WholeSeriesFilter
    where TX : IComparable
    where TY : IComparable
{
    private readonly IHlcDataSeries<TX, TY> _originalDataSeries;
    /// <summary>
    /// Constant added to each Y-type value, for example an offset of 5 turns a high of 10 into 15.
    /// </summary>
    private readonly TY _adjustValue;
    /// <summary>
    /// Generic arithmetic for TY, so the offset can be added without knowing the numeric type.
    /// </summary>
    private readonly IMath<TY> _math = GenericMathExt<TY>.Math;

    /// <summary>
    /// Target series owned by this filter; FilterAll refills it in place, so any holder of
    /// FilteredDataSeries sees new values without getting a new object.
    /// </summary>
    private readonly HlcDataSeries<TX, TY> _filteredDataSeries = new HlcDataSeries<TX, TY>();

    public HlcDataSeriesFilter(IHlcDataSeries<TX, TY> sourceDataSeries, TY adjustValue)
    {
        _originalDataSeries = sourceDataSeries;
        // Matches the source's unsorted-data setting, so points appended in the source's order are
        // accepted by the target.
        _filteredDataSeries.AcceptsUnsortedData = sourceDataSeries.AcceptsUnsortedData;
        _adjustValue = adjustValue;
    }

    public override IDataSeries FilteredDataSeries
    {
        get { return _filteredDataSeries; }
    }

    public override void FilterAll()
    {
        var newX = new List<TX>();
        var newHigh = new List<TY>();
        var newLow = new List<TY>();
        var newClose = new List<TY>();

        // The point count comes from XValues.Count, and the High, Y and Low lists are read at the
        // same index, so each must hold at least that many values.
        for (var i = 0; i < _originalDataSeries.XValues.Count; i++)
        {
            newX.Add(_originalDataSeries.XValues[i]);
            newHigh.Add(_math.Add(_originalDataSeries.HighValues[i], _adjustValue));
            // The source's YValues serve as the close column.
            newClose.Add(_math.Add(_originalDataSeries.YValues[i], _adjustValue));
            newLow.Add(_math.Add(_originalDataSeries.LowValues[i], _adjustValue));
        }

        // Metadata is passed through as returned by the source and is not shifted.
        var newMetadata = _originalDataSeries.Metadata;

        // Clearing before the append makes repeated FilterAll calls replace the previous result
        // instead of adding to it.
        _filteredDataSeries.Clear(false);
        // Append takes close before high and low, which differs from the order the lists were
        // filled in.
        _filteredDataSeries.Append(newX, newClose, newHigh, newLow, newMetadata);
    }
}

/// <summary>
/// Filters IOhlcDataSeries
/// </summary>
internal partial class OhlcDataSeriesFilter<TX, TY> : WholeSeriesFilter
    where TX : IComparable
    where TY : IComparable
{
    private readonly IOhlcDataSeries<TX, TY> _originalDataSeries;
    private readonly TY _adjustValue;
    private readonly IMath<TY> _math = GenericMathExt<TY>.Math;

    /// <summary>
    /// Target OHLC series, refilled by each FilterAll call.
    /// </summary>
    private readonly OhlcDataSeries<TX, TY> _filteredDataSeries = new OhlcDataSeries<TX, TY>();

    public OhlcDataSeriesFilter(IOhlcDataSeries<TX, TY> sourceDataSeries, TY adjustValue)
    {
        _originalDataSeries = sourceDataSeries;
        _filteredDataSeries.AcceptsUnsortedData = sourceDataSeries.AcceptsUnsortedData;
        _adjustValue = adjustValue;
    }

    public override IDataSeries FilteredDataSeries
    {
        get { return _filteredDataSeries; }
    }

    public override void FilterAll()
    {
        var newX = new List<TX>();
        var newOpen = new List<TY>();
        var newHigh = new List<TY>();
        var newLow = new List<TY>();
        var newClose = new List<TY>();

        // Open, high, low and close all get the same offset, so a candle keeps its shape and moves
        // up or down as a whole.
        for (var i = 0; i < _originalDataSeries.XValues.Count; i++)
        {
            newX.Add(_originalDataSeries.XValues[i]);
            newOpen.Add(_math.Add(_originalDataSeries.OpenValues[i], _adjustValue));
            newHigh.Add(_math.Add(_originalDataSeries.HighValues[i], _adjustValue));
            newClose.Add(_math.Add(_originalDataSeries.CloseValues[i], _adjustValue));
            newLow.Add(_math.Add(_originalDataSeries.LowValues[i], _adjustValue));
        }

        var newMetadata = _originalDataSeries.Metadata;

        _filteredDataSeries.Clear(false);
        // Open, high, low and close are passed in that order, with X first and metadata last.
        _filteredDataSeries.Append(newX, newOpen, newHigh, newLow, newClose, newMetadata);
    }
}

/// <summary>
/// Filters IUniformXyDataSeries
/// </summary>
internal partial class UniformXyDataSeriesFilter<TY> : WholeSeriesFilter where TY : IComparable
{
    private readonly IUniformXyDataSeries<TY> _originalDataSeries;
    private readonly TY _adjustValue;
    private readonly IMath<TY> _math = GenericMathExt<TY>.Math;

    /// <summary>
    /// Created with placeholder arguments; the constructor then takes XStart and XStep from the
    /// source.
    /// </summary>
    private readonly UniformXyDataSeries<TY> _filteredDataSeries = new UniformXyDataSeries<TY>(0,null);

    public UniformXyDataSeriesFilter(IUniformXyDataSeries<TY> sourceDataSeries, TY adjustValue)
    {
        _originalDataSeries = sourceDataSeries;
        // X spacing is copied once here, and FilterAll appends only Y values, so the filtered X
        // positions follow this start and step.
        _filteredDataSeries.XStart = sourceDataSeries.XStart;
        _filteredDataSeries.XStep = sourceDataSeries.XStep;
        _adjustValue = adjustValue;
    }

    public override IDataSeries FilteredDataSeries
    {
        get { return _filteredDataSeries; }
    }

    public override void FilterAll()
    {
        var newY = new List<TY>();

        // Iterates the source's Count, because a uniform series has no stored X list to take a
        // count from.
        for (var i = 0; i < _originalDataSeries.Count; i++)
        {
            newY.Add(_math.Add(_originalDataSeries.YValues[i], _adjustValue));
        }

        var newMetadata = _originalDataSeries.Metadata;

        _filteredDataSeries.Clear(false);
        _filteredDataSeries.Append(newY, newMetadata);
    }
}

/// <summary>
/// Filters IXyDataSeries
/// </summary>
internal partial class XyDataSeriesFilter<TX, TY> : WholeSeriesFilter
    where TX : IComparable
    where TY : IComparable
{
    private readonly IXyDataSeries<TX, TY> _originalDataSeries;
    private readonly TY _adjustValue;
    private readonly IMath<TY> _math = GenericMathExt<TY>.Math;

    private readonly XyDataSeries<TX, TY> _filteredDataSeries = new XyDataSeries<TX, TY>();

    public XyDataSeriesFilter(IXyDataSeries<TX, TY> sourceDataSeries, TY adjustValue)
    {
        _originalDataSeries = sourceDataSeries;
        _filteredDataSeries.AcceptsUnsortedData = sourceDataSeries.AcceptsUnsortedData;
        _adjustValue = adjustValue;
    }

    public override IDataSeries FilteredDataSeries
    {
        get { return _filteredDataSeries; }
    }

    public override void FilterAll()
    {
        var newX = new List<TX>();
        var newY = new List<TY>();

        // X values are copied as they are, so only the vertical position of each point changes.
        for (var i = 0; i < _originalDataSeries.XValues.Count; i++)
        {
            newX.Add(_originalDataSeries.XValues[i]);
            newY.Add(_math.Add(_originalDataSeries.YValues[i], _adjustValue));
        }

        var newMetadata = _originalDataSeries.Metadata;

        _filteredDataSeries.Clear(false);
        _filteredDataSeries.Append(newX, newY, newMetadata);
    }
}

/// <summary>
/// Filters IXyyDataSeries
/// </summary>
internal partial class XyyDataSeriesFilter<TX, TY> : WholeSeriesFilter
    where TX : IComparable
    where TY : IComparable
{
    private readonly IXyyDataSeries<TX, TY> _originalDataSeries;
    private readonly TY _adjustValue;
    private readonly IMath<TY> _math = GenericMathExt<TY>.Math;

    private readonly XyyDataSeries<TX, TY> _filteredDataSeries = new XyyDataSeries<TX, TY>();

    public XyyDataSeriesFilter(IXyyDataSeries<TX, TY> sourceDataSeries, TY adjustValue)
    {
        _originalDataSeries = sourceDataSeries;
        _filteredDataSeries.AcceptsUnsortedData = sourceDataSeries.AcceptsUnsortedData;
        _adjustValue = adjustValue;
    }

    public override IDataSeries FilteredDataSeries
    {
        get { return _filteredDataSeries; }
    }

    public override void FilterAll()
    {
        var newX = new List<TX>();
        var newY = new List<TY>();
        var newY1 = new List<TY>();

        for (var i = 0; i < _originalDataSeries.XValues.Count; i++)
        {
            newX.Add(_originalDataSeries.XValues[i]);
            newY.Add(_math.Add(_originalDataSeries.YValues[i], _adjustValue));
            // Both Y columns get the same offset, so the gap between Y and Y1 at each point stays
            // the same.
            newY1.Add(_math.Add(_originalDataSeries.Y1Values[i], _adjustValue));
        }

        var newMetadata = _originalDataSeries.Metadata;

        _filteredDataSeries.Clear(false);
        // X, Y and Y1 are appended together, so the three columns stay aligned point by point.
        _filteredDataSeries.Append(newX, newY, newY1, newMetadata);
    }
}
