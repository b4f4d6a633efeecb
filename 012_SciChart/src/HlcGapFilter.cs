/// <summary>
/// Copies the points of an HLC series that fall outside calendar gaps into its own HlcDataSeries,
/// which the base exposes as the filtered series. Each hook reads X, Y, high, low and metadata at
/// the original index and writes them at the matching filtered position.
/// </summary>
internal class HlcGapFilter<TY> : GapFilterBase where TY : System.IComparable {
    private readonly SciChart.Charting.Model.DataSeries.IHlcDataSeries<System.DateTime, TY> _hlcSeries;
    private readonly SciChart.Charting.Model.DataSeries.HlcDataSeries<System.DateTime, TY> _filteredSeries = new SciChart.Charting.Model.DataSeries.HlcDataSeries<System.DateTime, TY>();
    public HlcGapFilter(SciChart.Charting.Model.DataSeries.IHlcDataSeries dataSeries, SciChart.Charting.Numerics.Calendars.IDiscontinuousDateTimeCalendar calendar) : base(dataSeries, calendar) {
        // Holds null if the series does not implement the generic HLC interface for DateTime and
        // TY.
        _hlcSeries = (object)dataSeries as SciChart.Charting.Model.DataSeries.IHlcDataSeries<System.DateTime, TY>;
        FilteredDataSeries = _filteredSeries;
    }
    protected override void AppendFiltered(int originalIndex) {
        System.DateTime x = ((SciChart.Charting.Model.DataSeries.IDataSeries<System.DateTime, TY>)_hlcSeries).XValues[originalIndex];
        TY y = ((SciChart.Charting.Model.DataSeries.IDataSeries<System.DateTime, TY>)_hlcSeries).YValues[originalIndex];
        TY high = _hlcSeries.HighValues[originalIndex];
        TY low = _hlcSeries.LowValues[originalIndex];
        SciChart.Charting.Model.DataSeries.IPointMetadata metadata;
        // The metadata list may be shorter than the value lists, and points past its end get null
        // metadata. For example, with 3 metadata entries, original index 5 is appended with null.
        if (((SciChart.Charting.Model.DataSeries.IDataSeries)_hlcSeries).Metadata.Count > originalIndex) {
            metadata = ((SciChart.Charting.Model.DataSeries.IDataSeries)_hlcSeries).Metadata[originalIndex];
        } else {
            metadata = null;
        }
        _filteredSeries.Append(x, y, high, low, metadata);
    }
    /// <summary>
    /// X is not read again here, so the filtered point keeps the X it was given on append or
    /// insert.
    /// </summary>
    protected override void UpdateFiltered(int filteredIndex, int originalIndex) {
        TY high = _hlcSeries.HighValues[originalIndex];
        TY low = _hlcSeries.LowValues[originalIndex];
        TY y = ((SciChart.Charting.Model.DataSeries.IDataSeries<System.DateTime, TY>)_hlcSeries).YValues[originalIndex];
        SciChart.Charting.Model.DataSeries.IPointMetadata metadata;
        if (((SciChart.Charting.Model.DataSeries.IDataSeries)_hlcSeries).Metadata.Count > originalIndex) {
            metadata = ((SciChart.Charting.Model.DataSeries.IDataSeries)_hlcSeries).Metadata[originalIndex];
        } else {
            metadata = null;
        }
        _filteredSeries.Update(filteredIndex, y, high, low, metadata);
    }
    protected override void InsertFiltered(int filteredIndex, int originalIndex) {
        System.DateTime x = ((SciChart.Charting.Model.DataSeries.IDataSeries<System.DateTime, TY>)_hlcSeries).XValues[originalIndex];
        TY y = ((SciChart.Charting.Model.DataSeries.IDataSeries<System.DateTime, TY>)_hlcSeries).YValues[originalIndex];
        TY high = _hlcSeries.HighValues[originalIndex];
        TY low = _hlcSeries.LowValues[originalIndex];
        SciChart.Charting.Model.DataSeries.IPointMetadata metadata;
        if (((SciChart.Charting.Model.DataSeries.IDataSeries)_hlcSeries).Metadata.Count > originalIndex) {
            metadata = ((SciChart.Charting.Model.DataSeries.IDataSeries)_hlcSeries).Metadata[originalIndex];
        } else {
            metadata = null;
        }
        // filteredIndex comes from the base map, so the point lands just before the first kept
        // point with a higher original index.
        _filteredSeries.Insert(filteredIndex, x, y, high, low, metadata);
    }
    /// <summary>
    /// Only the filtered copy is changed here; the base removes the matching map entry.
    /// </summary>
    protected override void RemoveFiltered(int filteredIndex) {
        _filteredSeries.RemoveAt(filteredIndex);
    }
}
