using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Core.Extensions;

/// <summary>
/// Filter which delegates to a filter chosen by the type of the source data series
/// </summary>
/// <typeparam name="TX">Type of X values</typeparam>
/// <typeparam name="TY">Type of Y values</typeparam>

internal sealed class FilteredSeries<TX, TY> : FilterBase where TX : IComparable where TY : IComparable
{
    private readonly IFilter _innerFilter;

    public FilteredSeries(IDataSeries<TX, TY> dataSeries, TY filterValue) : base(dataSeries)
    {
        // The concrete filter is picked by the series type, and its output series becomes this
        // filter's output.
        _innerFilter = OffsetFilterFactory.CreateFilter<TX, TY>(dataSeries, filterValue);
        FilteredDataSeries = _innerFilter.FilteredDataSeries;
        // Runs an initial pass from index 0 so the filtered series starts populated.
        FilterOnAppend(0);
    }

    public FilteredSeries(IUniformXyDataSeries<TY> dataSeries, TY filterValue) :
        base(dataSeries)
    {
        // Uniform XY series carry no X array, so they get their own factory path.
        _innerFilter = OffsetFilterFactory.CreateUniformXyFilter<TY>(dataSeries, filterValue);
        FilteredDataSeries = _innerFilter.FilteredDataSeries;
        FilterOnAppend(0);
    }

    public override void FilterAll()
    {
        _innerFilter.FilterAll();
    }
}
