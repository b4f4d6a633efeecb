/// <summary>
/// Produces a copy of an XYZ series in which a fixed offset is added to every Y and every Z value,
/// while X values and metadata are carried over. Any change notification rebuilds the whole copy
/// rather than patching single points.
/// </summary>
internal class XyzSeriesFilter<TX, TY, TZ> : SciChart.Charting.Model.Filters.FilterBase where TX : System.IComparable where TY : System.IComparable where TZ : System.IComparable {
    private readonly SciChart.Charting.Model.DataSeries.IXyzDataSeries<TX, TY, TZ> _originalSeries;
    private readonly TY _yOffset;
    private readonly TZ _zOffset;
    /// <summary>
    /// Generic arithmetic providers let the offsets be added for whatever numeric types TY and TZ
    /// are.
    /// </summary>
    private readonly SciChart.Data.Numerics.GenericMath.IMath<TY> _yMath = SciChart.Data.Numerics.GenericMath.GenericMathExt<TY>.Math;
    private readonly SciChart.Data.Numerics.GenericMath.IMath<TZ> _zMath = SciChart.Data.Numerics.GenericMath.GenericMathExt<TZ>.Math;
    private readonly SciChart.Charting.Model.DataSeries.XyzDataSeries<TX, TY, TZ> _filteredSeries = new SciChart.Charting.Model.DataSeries.XyzDataSeries<TX, TY, TZ>();
    public XyzSeriesFilter(SciChart.Charting.Model.DataSeries.IXyzDataSeries<TX, TY, TZ> dataSeries, TY yOffset, TZ zOffset) : base((SciChart.Charting.Model.DataSeries.IDataSeries)dataSeries) {
        _originalSeries = dataSeries;
        _zOffset = zOffset;
        _yOffset = yOffset;
        // Copied so that the filtered series accepts the same ordering of X values as the original
        // does.
        _filteredSeries.AcceptsUnsortedData = ((SciChart.Charting.Model.DataSeries.IDataSeries)dataSeries).AcceptsUnsortedData;
        FilteredDataSeries = _filteredSeries;
        HandleAppend(0);
    }
    /// <summary>
    /// These handlers ignore their index and count arguments; each one triggers a full rebuild.
    /// </summary>
    public void HandleAppend(int index) {
        FilterAll();
    }
    public void HandleUpdate(int index) {
        FilterAll();
    }
    public void HandleInsert(int startIndex, int count) {
        FilterAll();
    }
    public void HandleRemove(int startIndex, int count) {
        FilterAll();
    }
    public override void FilterAll() {
        System.Collections.Generic.List<TX> xValues = new System.Collections.Generic.List<TX>();
        System.Collections.Generic.List<TY> yValues = new System.Collections.Generic.List<TY>();
        System.Collections.Generic.List<TZ> zValues = new System.Collections.Generic.List<TZ>();
        // Values are gathered first and the copy is cleared only afterwards, then refilled in one
        // batch append. Example: a Y of 5 with offset 2 becomes 7, and a Z of 1 with offset -1
        // becomes 0.
        for (int i = 0; i < ((SciChart.Charting.Model.DataSeries.IDataSeries<TX, TY>)_originalSeries).XValues.Count; i++) {
            xValues.Add(((SciChart.Charting.Model.DataSeries.IDataSeries<TX, TY>)_originalSeries).XValues[i]);
            yValues.Add(_yMath.Add(((SciChart.Charting.Model.DataSeries.IDataSeries<TX, TY>)_originalSeries).YValues[i], _yOffset));
            zValues.Add(_zMath.Add(_originalSeries.ZValues[i], _zOffset));
        }
        // The original metadata list is passed straight to the append alongside the new values.
        System.Collections.Generic.IList<SciChart.Charting.Model.DataSeries.IPointMetadata> metadata = ((SciChart.Charting.Model.DataSeries.IDataSeries)_originalSeries).Metadata;
        _filteredSeries.Clear(false);
        _filteredSeries.Append((System.Collections.Generic.IEnumerable<TX>)xValues, (System.Collections.Generic.IEnumerable<TY>)yValues, (System.Collections.Generic.IEnumerable<TZ>)zValues, (System.Collections.Generic.IEnumerable<SciChart.Charting.Model.DataSeries.IPointMetadata>)metadata);
    }
}
