using SciChart.Charting.Model.DataSeries;
using Xunit;

/// <summary>
/// The values a hit on a bar carries, which the candlestick, OHLC and error-bar hit testers and
/// their series infos read.
/// </summary>
public class BarHitTestValuesTests
{
    [Fact]
    public void AnOhlcHitCarriesTheOpenHighLowAndClose()
    {
        var series = new OhlcDataSeries<double, double>();
        series.Append(0, 10, 12, 9, 11);
        series.Append(1, 11, 15, 10, 14);

        var hit = series.ToHitTestInfo(1);

        Assert.Equal(1d, hit.XValue);
        Assert.Equal(14d, hit.YValue);
        Assert.Equal(11d, hit.OpenValue);
        Assert.Equal(15d, hit.HighValue);
        Assert.Equal(10d, hit.LowValue);
        Assert.Equal(14d, hit.CloseValue);
        Assert.True(series.ToHitTestInfo(2).IsEmpty());
    }

    [Fact]
    public void AnHlcHitCarriesItsHighAndLowAsTheErrorEnds()
    {
        var series = new HlcDataSeries<double, double>();
        series.Append(0, 5, 7, 4);

        var hit = series.ToHitTestInfo(0);

        Assert.Equal(5d, hit.CloseValue);
        Assert.Equal(7d, hit.ErrorHigh);
        Assert.Equal(4d, hit.ErrorLow);
        Assert.Null(hit.OpenValue);
    }
}
