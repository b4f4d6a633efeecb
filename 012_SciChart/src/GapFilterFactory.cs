/// <summary>
/// Chooses the gap-filter implementation for a DateTime-keyed series by testing its non-generic
/// interface in a fixed order (XY, OHLC, HLC, then XYY), so the first match wins.
/// </summary>
internal static class GapFilterFactory {
    public static SciChart.Charting.Model.Filters.IFilter CreateFilter<TY>(SciChart.Charting.Model.DataSeries.IDataSeries<System.DateTime, TY> dataSeries, SciChart.Charting.Numerics.Calendars.IDiscontinuousDateTimeCalendar calendar) where TY : System.IComparable {
        // Going through object allows a generic-typed parameter to be tested and cast against
        // these interfaces.
        if ((object)dataSeries is SciChart.Charting.Model.DataSeries.IXyDataSeries) {
            return new XySeriesAdapter<TY>((SciChart.Charting.Model.DataSeries.IXyDataSeries<System.DateTime, TY>)(object)dataSeries, calendar);
        }
        if ((object)dataSeries is SciChart.Charting.Model.DataSeries.IOhlcDataSeries) {
            return new OhlcSeriesAdapter<TY>((SciChart.Charting.Model.DataSeries.IOhlcDataSeries<System.DateTime, TY>)(object)dataSeries, calendar);
        }
        if ((object)dataSeries is SciChart.Charting.Model.DataSeries.IHlcDataSeries) {
            return new HlcGapFilter<TY>((SciChart.Charting.Model.DataSeries.IHlcDataSeries<System.DateTime, TY>)(object)dataSeries, calendar);
        }
        if ((object)dataSeries is SciChart.Charting.Model.DataSeries.IXyyDataSeries) {
            return new XyySeriesAdapter<TY>((SciChart.Charting.Model.DataSeries.IXyyDataSeries<System.DateTime, TY>)(object)dataSeries, calendar);
        }
        // Any other series kind fails with a message formatted from a resource string and the
        // series' runtime type.
        throw new System.NotImplementedException(string.Format(StringResources.GetString(62453), (object)((object)dataSeries).GetType()));
    }
}
