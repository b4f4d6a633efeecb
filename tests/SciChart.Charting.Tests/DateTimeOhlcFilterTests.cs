/*
 * Checks that the filter folds daily OHLC bars into candles of height 3 and reads the result back
 * as an OHLC series. Each candle takes its first bar's open and the extremes of its bars, then the
 * close and date of the bar it ends on.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using Xunit;

/// <summary>
/// Candles that close once their range moves more than the candle height from their open.
/// </summary>
public class DateTimeOhlcFilterTests
{
    [Fact]
    public void EachCandleOpensAtItsFirstBarAndClosesPastTheHeight()
    {
        var day = new DateTime(2024, 1, 1);
        var source = new OhlcDataSeries<DateTime, double>();
        // The arguments run date, open, high, low, close, as the high and low assertions below
        // confirm.
        source.Append(day, 10, 11, 9, 10.5);
        source.Append(day.AddDays(1), 10.5, 12, 10, 11.5);
        source.Append(day.AddDays(2), 11.5, 14, 11, 13.5);
        source.Append(day.AddDays(3), 13.5, 14.5, 13, 14);
        source.Append(day.AddDays(4), 14, 15, 13.5, 14.8);

        // The first candle opens at 10, and bar three's high of 14 lies 4 above it, more than 3,
        // so the candle ends there with close 13.5 and low 9. The next candle opens at 13.5 and
        // ends at the last bar, although its range only reaches 15.
        var candles = (IOhlcDataSeries<DateTime, double>)new DateTimeOhlcFilter<double>(source, 3).FilteredDataSeries;

        Assert.Equal(new[] { day.AddDays(2), day.AddDays(4) }, candles.XValues);
        Assert.Equal(new[] { 10d, 13.5 }, candles.OpenValues);
        Assert.Equal(new[] { 14d, 15 }, candles.HighValues);
        Assert.Equal(new[] { 9d, 13 }, candles.LowValues);
        Assert.Equal(new[] { 13.5, 14.8 }, candles.CloseValues);
    }
}
