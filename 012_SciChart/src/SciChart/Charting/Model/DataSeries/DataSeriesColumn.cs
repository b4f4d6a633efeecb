/*
 * Names the X, Y, Open, Close, High and Low columns of a data series.
 */
namespace SciChart.Charting.Model.DataSeries
{
    public enum DataSeriesColumn
    {
        X = 0,
        Y = 1,
        Open = 2,
        Close = 3,
        High = 4,
        Low = 5,
    }
}
