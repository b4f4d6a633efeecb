/// <summary>
/// Appends one point to a point series. Each parallel list (indexes, X, Y, and Y1 for the two-line
/// variant) grows by one, and the new slot receives the values.
/// </summary>
static class PointSeriesExtensions
{
    public static void AddPoint(this SciChart.Data.Model.IPointSeries pointSeries, int index, double x, double y)
    {
        var xValues = pointSeries.XValues;
        var yValues = pointSeries.YValues;
        var indexes = pointSeries.Indexes;
        // The slot is the series count read before any list grows; with three points stored, the
        // values land in slot 3.
        var position = pointSeries.Count;
        var xCount = xValues.Count;
        xValues.Count = xCount + 1;
        yValues.Count++;
        indexes.Count++;
        // Counts are raised before these writes so that the target slot exists.
        indexes[position] = index;
        xValues[position] = x;
        yValues[position] = y;
    }

    public static void AddXyyPoint(this SciChart.Data.Model.IXyyPointSeries pointSeries, int index, double x, double y, double y1)
    {
        var xValues = pointSeries.XValues;
        var yValues = pointSeries.YValues;
        var y1Values = pointSeries.Y1Values;
        var indexes = pointSeries.Indexes;
        var position = pointSeries.Count;
        var xCount = xValues.Count;
        xValues.Count = xCount + 1;
        yValues.Count++;
        y1Values.Count++;
        indexes.Count++;
        indexes[position] = index;
        xValues[position] = x;
        yValues[position] = y;
        y1Values[position] = y1;
    }
}
