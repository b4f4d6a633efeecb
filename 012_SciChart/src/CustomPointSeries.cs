/*
 * A point series contract that also reports whether its points are sorted.
 */
using SciChart.Data.Model;

internal interface CustomPointSeries : IPointSeries
{
    bool IsSorted { get; }
}
