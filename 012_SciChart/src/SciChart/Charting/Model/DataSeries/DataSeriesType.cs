/*
 * Eleven data series kinds numbered 0 to 10, from plain Xy through OHLC, box, heatmap and vector
 * field.
 */
namespace SciChart.Charting.Model.DataSeries
{
    public enum DataSeriesType
    {
        Xy = 0,
        Ohlc = 1,
        Xyy = 2,
        Xyz = 3,
        Hlc = 4,
        Box = 5,
        StackedXy = 6,
        Stripe = 7,
        Heatmap = 8,
        VectorField = 9,
        OneHundredPercentStackedXy = 10,
    }
}
