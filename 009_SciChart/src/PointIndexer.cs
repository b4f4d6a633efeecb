/*
 * Reads X values from a point series by position, using a fixed ignoreIndexes flag; the series
 * must also implement IIndexedValueSource, or the constructor's cast throws.
 */
using SciChart.Data.Model;

internal struct PointIndexer
{
    private readonly IIndexedValueSource pointSeries;

    private readonly bool ignoreIndexes;

    /// <summary>
    /// Initializes a new instance of the PointIndexer struct.
    /// </summary>
    public PointIndexer(IPointSeries pointSeries, bool ignoreIndexes)
    {
        this.pointSeries = (IIndexedValueSource)pointSeries;
        this.ignoreIndexes = ignoreIndexes;
    }

    public double this[int index]
    {
        get { return pointSeries.GetXValue(index, ignoreIndexes); }
    }
}
