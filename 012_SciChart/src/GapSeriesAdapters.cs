using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.Calendars;

/// <summary>
/// Keeps the points of an XY series whose dates fall outside the calendar's gaps in a separate
/// XY series.
/// </summary>
internal class XySeriesAdapter<TY> : GapFilterBase where TY : IComparable
{
    private readonly IXyDataSeries<DateTime, TY> _series;
    private readonly XyDataSeries<DateTime, TY> _filteredSeries = new XyDataSeries<DateTime, TY>();

    public XySeriesAdapter(IXyDataSeries<DateTime, TY> dataSeries, IDiscontinuousDateTimeCalendar calendar) : base(dataSeries, calendar)
    {
        _series = dataSeries;
        FilteredDataSeries = _filteredSeries;
    }

    protected override void AppendFiltered(int originalIndex)
    {
        _filteredSeries.Append(_series.XValues[originalIndex], _series.YValues[originalIndex], GapSeriesMetadata.At(_series, originalIndex));
    }

    protected override void UpdateFiltered(int filteredIndex, int originalIndex)
    {
        _filteredSeries.Update(filteredIndex, _series.YValues[originalIndex], GapSeriesMetadata.At(_series, originalIndex));
    }

    protected override void InsertFiltered(int filteredIndex, int originalIndex)
    {
        _filteredSeries.Insert(filteredIndex, _series.XValues[originalIndex], _series.YValues[originalIndex], GapSeriesMetadata.At(_series, originalIndex));
    }

    protected override void RemoveFiltered(int filteredIndex)
    {
        _filteredSeries.RemoveAt(filteredIndex);
    }
}

/// <summary>
/// Keeps the bars of an OHLC series whose dates fall outside the calendar's gaps in a separate
/// OHLC series.
/// </summary>
internal class OhlcSeriesAdapter<TY> : GapFilterBase where TY : IComparable
{
    private readonly IOhlcDataSeries<DateTime, TY> _series;
    private readonly OhlcDataSeries<DateTime, TY> _filteredSeries = new OhlcDataSeries<DateTime, TY>();

    public OhlcSeriesAdapter(IOhlcDataSeries<DateTime, TY> dataSeries, IDiscontinuousDateTimeCalendar calendar) : base(dataSeries, calendar)
    {
        _series = dataSeries;
        FilteredDataSeries = _filteredSeries;
    }

    protected override void AppendFiltered(int i)
    {
        _filteredSeries.Append(_series.XValues[i], _series.OpenValues[i], _series.HighValues[i], _series.LowValues[i], _series.CloseValues[i], GapSeriesMetadata.At(_series, i));
    }

    protected override void UpdateFiltered(int filteredIndex, int i)
    {
        _filteredSeries.Update(filteredIndex, _series.OpenValues[i], _series.HighValues[i], _series.LowValues[i], _series.CloseValues[i], GapSeriesMetadata.At(_series, i));
    }

    protected override void InsertFiltered(int filteredIndex, int i)
    {
        _filteredSeries.Insert(filteredIndex, _series.XValues[i], _series.OpenValues[i], _series.HighValues[i], _series.LowValues[i], _series.CloseValues[i], GapSeriesMetadata.At(_series, i));
    }

    protected override void RemoveFiltered(int filteredIndex)
    {
        _filteredSeries.RemoveAt(filteredIndex);
    }
}

/// <summary>
/// Keeps the points of an XYY series whose dates fall outside the calendar's gaps in a separate
/// XYY series.
/// </summary>
internal class XyySeriesAdapter<TY> : GapFilterBase where TY : IComparable
{
    private readonly IXyyDataSeries<DateTime, TY> _series;
    private readonly XyyDataSeries<DateTime, TY> _filteredSeries = new XyyDataSeries<DateTime, TY>();

    public XyySeriesAdapter(IXyyDataSeries<DateTime, TY> dataSeries, IDiscontinuousDateTimeCalendar calendar) : base(dataSeries, calendar)
    {
        _series = dataSeries;
        FilteredDataSeries = _filteredSeries;
    }

    protected override void AppendFiltered(int i)
    {
        _filteredSeries.Append(_series.XValues[i], _series.YValues[i], _series.Y1Values[i], GapSeriesMetadata.At(_series, i));
    }

    protected override void UpdateFiltered(int filteredIndex, int i)
    {
        _filteredSeries.Update(filteredIndex, _series.YValues[i], _series.Y1Values[i], GapSeriesMetadata.At(_series, i));
    }

    protected override void InsertFiltered(int filteredIndex, int i)
    {
        _filteredSeries.Insert(filteredIndex, _series.XValues[i], _series.YValues[i], _series.Y1Values[i], GapSeriesMetadata.At(_series, i));
    }

    protected override void RemoveFiltered(int filteredIndex)
    {
        _filteredSeries.RemoveAt(filteredIndex);
    }
}

internal static class GapSeriesMetadata
{
    /// <summary>
    /// The metadata of a point, or null where the series holds none for it.
    /// </summary>
    public static IPointMetadata At(IDataSeries series, int index)
    {
        return series.Metadata.Count > index ? series.Metadata[index] : null;
    }
}
