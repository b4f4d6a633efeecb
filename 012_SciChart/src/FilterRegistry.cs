/*
 * Keeps one shared map from a series to the filter registered for it. Every read and write runs
 * under a single lock, so calls from different threads are serialized. SetFilter replaces any
 * earlier entry for the same series, and FindDependentSeries answers the reverse question by
 * scanning all entries.
 */
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;

internal static class FilterRegistry
{
    private static readonly object _locker = new object();
    private static readonly Dictionary<IDataSeries, FilterBase> _filterableParents = new Dictionary<IDataSeries, FilterBase>();

    internal static void SetFilter(IDataSeries parent, FilterBase filterableSeries)
    {
        lock (_locker)
        {
            _filterableParents[parent] = filterableSeries;
        }
    }

    internal static bool TryGetFilter(IDataSeries source, out FilterBase filterableSeries)
    {
        lock (_locker)
        {
            return _filterableParents.TryGetValue(source, out filterableSeries);
        }
    }

    internal static List<IDataSeries> FindDependentSeries(IDataSeries parent)
    {
        lock (_locker)
        {
            var result = new List<IDataSeries>();
            foreach (var kvp in _filterableParents)
            {
                // This is a reference comparison on the interface, and a full scan, so its cost
                // grows with the number of registered filters.
                if (kvp.Value.ParentDataSeries == parent)
                {
                    result.Add(kvp.Key);
                }
            }

            return result;
        }
    }

    internal static void RemoveFilter(IDataSeries series)
    {
        lock (_locker)
        {
            _filterableParents.Remove(series);
        }
    }
}
