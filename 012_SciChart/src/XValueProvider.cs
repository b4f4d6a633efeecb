using SciChart.Data.Model;

/// <summary>
/// The X values a renderer draws: the point series' X values, or, on a category axis, the
/// indices of the points.
/// </summary>
internal struct XValueProvider
{
    private readonly double[] _xValues;
    private readonly int[] _indexes;
    private readonly bool _isCategoryAxis;

    public XValueProvider(IPointSeries pointSeries, bool isCategoryAxis)
    {
        _xValues = pointSeries.XValues.Items;
        _indexes = pointSeries.Indexes.Items;
        _isCategoryAxis = isCategoryAxis;
    }

    public double this[int index]
    {
        get { return _isCategoryAxis ? _indexes[index] : _xValues[index]; }
    }
}
