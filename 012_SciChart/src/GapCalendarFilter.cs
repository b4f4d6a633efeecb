/// <summary>
/// Keeps a gap-free copy of a DateTime-keyed series by handing the work to an inner filter that the
/// factory picks for the series kind (XY, OHLC, HLC or XYY). Every change notification and full
/// refilter is passed unchanged to that inner filter, and this class exposes the inner filter's
/// filtered series as its own.
/// </summary>
internal sealed class GapCalendarFilter<TY> : SciChart.Charting.Model.Filters.FilterBase where TY : System.IComparable {
    private readonly SciChart.Charting.Model.Filters.IFilter _innerFilter;
    public GapCalendarFilter(SciChart.Charting.Model.DataSeries.IDataSeries<System.DateTime, TY> dataSeries, SciChart.Charting.Numerics.Calendars.IDiscontinuousDateTimeCalendar calendar) : base((SciChart.Charting.Model.DataSeries.IDataSeries)dataSeries) {
        _innerFilter = GapFilterFactory.CreateFilter<TY>(dataSeries, calendar);
        FilteredDataSeries = _innerFilter.FilteredDataSeries;
        // Fills the inner filter from all existing points, because a freshly created inner filter
        // has no mapped indices yet.
        FilterOnAppend(0);
    }
    protected override void FilterOnAppend(int index) {
        _innerFilter.FilterOnAppend(index);
    }
    protected override void FilterOnUpdate(int index) {
        _innerFilter.FilterOnUpdate(index);
    }
    protected override void FilterOnInsert(int startIndex, int count) {
        _innerFilter.FilterOnInsert(startIndex, count);
    }
    protected override void FilterOnRemove(int startIndex, int count) {
        _innerFilter.FilterOnRemove(startIndex, count);
    }
    public override void FilterAll() {
        _innerFilter.FilterAll();
    }
    internal SciChart.Charting.Model.Filters.IFilter InnerFilter {
        get {
            return _innerFilter;
        }
    }
}
