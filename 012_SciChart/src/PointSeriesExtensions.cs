using System.Collections.Generic;
using SciChart.Charting.Common.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Numerics.GenericMath;

/// <summary>
/// Extension methods for searching the X values of an <see cref="IPointSeries"/>
/// </summary>
internal static class PointSeriesExtensions
{
    private static readonly IMath<double> _mathOperations = GenericMathExt<double>.Math;

    /// <summary>
    /// Searches the underlying collection for the X value closest to the xValue parameter.
    /// </summary>
    /// <param name="pointSeries">The <see cref="IPointSeries"/> interface</param>
    /// <param name="isSorted">If true, the series is sorted and the faster array search is used</param>
    /// <param name="searchForValueOrIndex">If <paramref name="isCategoryIndex"/> is true, then this is the index, else it is the value</param>
    /// <param name="searchMode">The <see cref="SearchMode"/> i.e. exact match, greater than, less than etc</param>
    /// <param name="isCategoryIndex">Specifiy whether the searchForValueOrIndex should be interpreted as an index rather than an XValue</param>
    /// <returns>The index in the XValues to which the input XValue is closest</returns>
    public static int IndexOfNearestX(this IPointSeries pointSeries, bool isSorted, double searchForValueOrIndex, SearchMode searchMode, bool isCategoryIndex)
    {
        var uniformXyPointSeries = pointSeries as IUniformXyPointSeries;
        if (uniformXyPointSeries != null)
        {
            // Uniform series are resolved arithmetically from XStart and XStep, without reading
            // the X values.
            var foundIndex = UniformIndexMath.GetNearestIndex(uniformXyPointSeries.XStart, uniformXyPointSeries.XStep, searchForValueOrIndex, SearchModeExtensions.ToSearchIndexMode(searchMode));
            // An index past the end is clamped to the last point; with an empty series this gives
            // -1.
            return foundIndex < pointSeries.Count ? foundIndex : pointSeries.Count - 1;
        }

        if (isCategoryIndex)
        {
            // Category mode returns the index truncated toward zero, without checking it against
            // Count.
            return (int)searchForValueOrIndex;
        }

        var xValues = pointSeries.XValues.Items;

        // Sorted data uses the array search limited to Count items; unsorted data falls back to
        // the list search.
        return isSorted
            ? EnumerableExtensions.FindIndexInArray<double>(xValues, pointSeries.Count, searchForValueOrIndex, searchMode, _mathOperations)
            : EnumerableExtensions.FindIndex<double>((IList<double>)xValues, false, searchForValueOrIndex, searchMode);
    }
}
