using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.Calendars;

/// <summary>
/// Keeps the points of a series whose dates fall outside the calendar's gaps in a separate series
/// of its kind; each adapter copies the values of a point of its kind.
/// </summary>
internal abstract class GapSeriesAdapter<TY, TSeries, TFilteredSeries> : GapFilterBase
    where TY : IComparable
    where TSeries : IDataSeries<DateTime, TY>
    where TFilteredSeries : IDataSeries<DateTime, TY>, new()
{
    protected readonly TSeries Series;
    protected readonly TFilteredSeries FilteredSeries = new TFilteredSeries();

    protected GapSeriesAdapter(TSeries dataSeries, IDiscontinuousDateTimeCalendar calendar) : base(dataSeries, calendar)
    {
        Series = dataSeries;
        FilteredDataSeries = FilteredSeries;
    }

    protected override void RemoveFiltered(int filteredIndex)
    {
        FilteredSeries.RemoveAt(filteredIndex);
    }
}

/// <summary>
/// Keeps the points of an XY series whose dates fall outside the calendar's gaps in a separate
/// XY series.
/// </summary>
internal class XySeriesAdapter<TY> : GapSeriesAdapter<TY, IXyDataSeries<DateTime, TY>, XyDataSeries<DateTime, TY>> where TY : IComparable
{
    public XySeriesAdapter(IXyDataSeries<DateTime, TY> dataSeries, IDiscontinuousDateTimeCalendar calendar) : base(dataSeries, calendar)
    {
    }

    protected override void AppendFiltered(int originalIndex)
    {
        FilteredSeries.Append(Series.XValues[originalIndex], Series.YValues[originalIndex], GapSeriesMetadata.At(Series, originalIndex));
    }

    protected override void UpdateFiltered(int filteredIndex, int originalIndex)
    {
        FilteredSeries.Update(filteredIndex, Series.YValues[originalIndex], GapSeriesMetadata.At(Series, originalIndex));
    }

    protected override void InsertFiltered(int filteredIndex, int originalIndex)
    {
        FilteredSeries.Insert(filteredIndex, Series.XValues[originalIndex], Series.YValues[originalIndex], GapSeriesMetadata.At(Series, originalIndex));
    }
}

/// <summary>
/// Keeps the bars of an OHLC series whose dates fall outside the calendar's gaps in a separate
/// OHLC series.
/// </summary>
internal class OhlcSeriesAdapter<TY> : GapSeriesAdapter<TY, IOhlcDataSeries<DateTime, TY>, OhlcDataSeries<DateTime, TY>> where TY : IComparable
{
    public OhlcSeriesAdapter(IOhlcDataSeries<DateTime, TY> dataSeries, IDiscontinuousDateTimeCalendar calendar) : base(dataSeries, calendar)
    {
    }

    protected override void AppendFiltered(int i)
    {
        FilteredSeries.Append(Series.XValues[i], Series.OpenValues[i], Series.HighValues[i], Series.LowValues[i], Series.CloseValues[i], GapSeriesMetadata.At(Series, i));
    }

    protected override void UpdateFiltered(int filteredIndex, int i)
    {
        FilteredSeries.Update(filteredIndex, Series.OpenValues[i], Series.HighValues[i], Series.LowValues[i], Series.CloseValues[i], GapSeriesMetadata.At(Series, i));
    }

    protected override void InsertFiltered(int filteredIndex, int i)
    {
        FilteredSeries.Insert(filteredIndex, Series.XValues[i], Series.OpenValues[i], Series.HighValues[i], Series.LowValues[i], Series.CloseValues[i], GapSeriesMetadata.At(Series, i));
    }
}

/// <summary>
/// Keeps the points of an XYY series whose dates fall outside the calendar's gaps in a separate
/// XYY series.
/// </summary>
internal class XyySeriesAdapter<TY> : GapSeriesAdapter<TY, IXyyDataSeries<DateTime, TY>, XyyDataSeries<DateTime, TY>> where TY : IComparable
{
    public XyySeriesAdapter(IXyyDataSeries<DateTime, TY> dataSeries, IDiscontinuousDateTimeCalendar calendar) : base(dataSeries, calendar)
    {
    }

    protected override void AppendFiltered(int i)
    {
        FilteredSeries.Append(Series.XValues[i], Series.YValues[i], Series.Y1Values[i], GapSeriesMetadata.At(Series, i));
    }

    protected override void UpdateFiltered(int filteredIndex, int i)
    {
        FilteredSeries.Update(filteredIndex, Series.YValues[i], Series.Y1Values[i], GapSeriesMetadata.At(Series, i));
    }

    protected override void InsertFiltered(int filteredIndex, int i)
    {
        FilteredSeries.Insert(filteredIndex, Series.XValues[i], Series.YValues[i], Series.Y1Values[i], GapSeriesMetadata.At(Series, i));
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
