/// <summary>
/// Builds a filtered copy of a DateTime-keyed series that leaves out each point whose X the
/// calendar reports as lying in a gap. A private list maps filtered positions to original indices,
/// so inserts and removals in the original can be located and shifted. Subclasses implement the
/// abstract hooks to copy point values into their own series.
/// </summary>
internal abstract class GapFilterBase : SciChart.Charting.Model.Filters.IFilter {
    private readonly SciChart.Charting.Model.DataSeries.IDataSeries _originalSeries;
    private readonly SciChart.Charting.Numerics.Calendars.IDiscontinuousDateTimeCalendar _calendar;
    /// <summary>
    /// Entry i holds the original index of filtered point i, in ascending order.
    /// </summary>
    private readonly System.Collections.Generic.List<int> _filteredIndices = new System.Collections.Generic.List<int>();
    private SciChart.Charting.Model.DataSeries.IDataSeries _filteredDataSeries;
    protected GapFilterBase(SciChart.Charting.Model.DataSeries.IDataSeries dataSeries, SciChart.Charting.Numerics.Calendars.IDiscontinuousDateTimeCalendar calendar) {
        _originalSeries = dataSeries;
        _calendar = calendar;
    }
    public SciChart.Charting.Model.DataSeries.IDataSeries FilteredDataSeries {
        get {
            return _filteredDataSeries;
        }
        protected set {
            _filteredDataSeries = value;
        }
    }
    public void FilterOnAppend(int originalStartIndex) {
        // Appending keeps the map ascending only when the start index lies past every index
        // already mapped.
        for (int index = originalStartIndex; index < _originalSeries.XValues.Count; index++) {
            if (_calendar.IsValueInGap((System.DateTime)_originalSeries.XValues[index])) {
                continue;
            }
            AppendFiltered(index);
            _filteredIndices.Add(index);
        }
    }
    public void FilterOnUpdate(int originalIndex) {
        // This is a linear lookup. A point that sits in a gap has no filtered copy, so an update
        // to it is ignored.
        int filteredIndex = _filteredIndices.IndexOf(originalIndex);
        if (filteredIndex >= 0) {
            UpdateFiltered(filteredIndex, originalIndex);
        }
    }
    public void FilterOnInsert(int originalStartIndex, int changedItemsCount) {
        for (int index = originalStartIndex; index < originalStartIndex + changedItemsCount; index++) {
            // Every mapped index at or above the inserted one moves up by one. Example: map
            // [0,2,3] with an insert at 2 shifts to [0,3,4]; a kept point then goes in at filtered
            // position 1, giving [0,2,3,4].
            int filteredIndex = _filteredIndices.FindIndex(value => value >= index);
            if (filteredIndex >= 0) {
                for (int i = filteredIndex; i < _filteredIndices.Count; i++) {
                    _filteredIndices[i]++;
                }
            }
            if (_calendar.IsValueInGap((System.DateTime)_originalSeries.XValues[index])) {
                continue;
            }
            if (filteredIndex >= 0) {
                InsertFiltered(filteredIndex, index);
                _filteredIndices.Insert(filteredIndex, index);
            }
            else {
                AppendFiltered(index);
                _filteredIndices.Add(index);
            }
        }
    }
    public void FilterOnRemove(int originalStartIndex, int changedItemsCount) {
        for (int removed = 0; removed < changedItemsCount; removed++) {
            // Each pass removes the point now at originalStartIndex, because later points slide
            // down into that slot. Example: map [0,2,3,5] with 2 items removed at 2 gives [0,2,4]
            // after the first pass and [0,3] after the second.
            int filteredIndex = _filteredIndices.IndexOf(originalStartIndex);
            int firstShifted = filteredIndex >= 0 ? filteredIndex : _filteredIndices.FindIndex(value => value >= originalStartIndex);
            if (firstShifted >= 0) {
                for (int i = firstShifted; i < _filteredIndices.Count; i++) {
                    _filteredIndices[i]--;
                }
            }
            if (filteredIndex >= 0) {
                RemoveFiltered(filteredIndex);
                _filteredIndices.RemoveAt(filteredIndex);
            }
        }
    }
    public void FilterAll() {
        // Clears the series and rebuilds it from index 0 while updates are suspended; the finally
        // block disposes the suspender even if rebuilding throws.
        SciChart.Core.Framework.IUpdateSuspender suspender = FilteredDataSeries.SuspendUpdates();
        try {
            FilteredDataSeries.Clear(false);
            _filteredIndices.Clear();
            FilterOnAppend(0);
        }
        finally {
            if (suspender != null) {
                ((System.IDisposable)suspender).Dispose();
            }
        }
    }
    protected abstract void AppendFiltered(int originalIndex);
    protected abstract void UpdateFiltered(int filteredIndex, int originalIndex);
    protected abstract void InsertFiltered(int filteredIndex, int originalIndex);
    protected abstract void RemoveFiltered(int filteredIndex);
}
