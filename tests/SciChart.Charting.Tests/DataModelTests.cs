/*
 * Checks the multi-column data series and the filters that build one series from another. Each
 * test builds a source, reads its ranges or columns, edits it by update, insert, remove or append,
 * and reads again, so filters must follow edits made after they were created. MinMax turns a range
 * into two doubles for comparison, and ToPointSeries converts every point the way a renderer would
 * receive the columns.
 */
using System;
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters.AggregationFilters;
using SciChart.Charting.Model.Filters.PolynomialTrendFilter;
using SciChart.Charting.Model.Filters.RatioFilters;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;
using Xunit;

#pragma warning disable 618 // PointResamplerFactory is marked obsolete; the charting part still registers it.

public class DataModelTests
{
    private static double[] MinMax(IRange range)
    {
        return new[] { range.Min.ToDouble(), range.Max.ToDouble() };
    }

    private static IPointSeries ToPointSeries(IDataSeries series)
    {
        // The point range spans every index and ResamplingMode.None is passed, so each data point
        // reaches the point series as it is, as the column asserts below expect.
        var resamplingParams = new ResamplingParams
        {
            PointRange = new IndexRange(0, series.Count - 1),
            VisibleRange = series.XRange,
            ViewportWidth = 100,
        };
        return series.ToPointSeries(resamplingParams, ResamplingMode.None, new PointResamplerFactory(), null);
    }

    [Fact]
    public void XyySeriesKeepsBothYColumnsInStepAndRangesOverBoth()
    {
        var series = new XyyDataSeries<double, double>();
        series.Append(new[] { 0d, 1, 2, 3 }, new[] { 1d, 2, 3, 4 }, new[] { -1d, 5, 0, 2 });
        // The Y column alone runs from 1 to 4; the range reaches −1 and 5 only through Y1.
        Assert.Equal(new[] { -1d, 5 }, MinMax(series.YRange));

        series.Update(1, 2, 3);
        series.Insert(1, 0.5, 10, 11);
        // Traced: index 1's Y1 goes from 5 to 3, (0.5, 10, 11) is inserted before it, and the
        // point at X 0 is removed, taking Y1's −1 with it.
        series.RemoveAt(0);

        Assert.Equal(new[] { 0.5, 1, 2, 3 }, series.XValues);
        Assert.Equal(new[] { 10d, 2, 3, 4 }, series.YValues);
        Assert.Equal(new[] { 11d, 3, 0, 2 }, series.Y1Values);
        Assert.Equal(new[] { 0d, 11 }, MinMax(series.YRange));
        // Indices 2 and 3 hold Y values 3 and 4 and Y1 values 0 and 2, which gives 0 to 4.
        Assert.Equal(new[] { 0d, 4 }, MinMax(series.GetWindowedYRange(new IndexRange(2, 3))));

        var points = (XyyPoint2DSeries)ToPointSeries(series);
        Assert.Equal(new[] { 11d, 3, 0, 2 }, points.Y1Values);
    }

    [Fact]
    public void OhlcSeriesRangesFromTheLowsToTheHighsAndHandsEachBarToTheRenderer()
    {
        var series = new OhlcDataSeries<double, double>();
        series.Append(0, 10, 12, 9, 11);
        series.Append(1, 11, 15, 10, 14);
        series.Append(2, 14, 14, 8, 9);
        Assert.Equal(new[] { 8d, 15 }, MinMax(series.YRange));

        series.Update(1, 11, 13, 10, 12);
        series.RemoveAt(2);

        // With the third bar removed and bar 1's high cut to 13, the lows 9 and 10 and the highs
        // 12 and 13 remain.
        Assert.Equal(new[] { 9d, 13 }, MinMax(series.YRange));
        Assert.Equal(new[] { 11d, 12 }, series.CloseValues);
        var points = (OhlcPointSeries)ToPointSeries(series);
        Assert.Equal(new[] { 10d, 11 }, points.OpenValues);
        Assert.Equal(new[] { 12d, 13 }, points.HighValues);
        Assert.Equal(new[] { 11d, 12 }, points.YValues);
    }

    [Fact]
    public void ColumnsOfDifferentLengthsAreRefused()
    {
        var series = new OhlcDataSeries<double, double>();

        // The high column has one value while every other column has two.
        Assert.Throws<InvalidOperationException>(() => series.Append(new[] { 0d, 1 }, new[] { 1d, 2 }, new[] { 2d }, new[] { 0d, 1 }, new[] { 1d, 2 }));
    }

    [Fact]
    public void TrendFilterFitsItsSourceAndFitsAgainWhenTheSourceGrows()
    {
        var source = new XyDataSeries<double, double>();
        source.Append(new[] { 0d, 1, 2 }, new[] { 1d, 3, 5 });

        var filter = new PolynomialTrendFilter<double, double>(source, 1);
        // The coefficients run from the constant term up: y = 1 + 2x passes exactly through all
        // three points.
        Assert.Equal(new[] { 1d, 2 }, filter.Coeff.Select(c => Math.Round(c, 9)));

        source.Append(3, 3);

        // The least squares line through (0,1), (1,3), (2,5), (3,3) is y = 0.8x + 1.8.
        Assert.Equal(new[] { 1.8, 0.8 }, filter.Coeff.Select(c => Math.Round(c, 9)));
        // The filtered series holds the fitted line evaluated at each source X.
        Assert.Equal(new[] { 1.8, 2.6, 3.4, 4.2 }, filter.FilteredDataSeries.YValues.Cast<double>().Select(y => Math.Round(y, 9)));
    }

    [Fact]
    public void RatioFilterFollowsChangesOfEitherSeries()
    {
        var a = new XyDataSeries<double, double>();
        a.Append(new[] { 0d, 1, 2 }, new[] { 2d, 4, 9 });
        var b = new XyDataSeries<double, double>();
        b.Append(new[] { 0d, 1, 2 }, new[] { 1d, 2, 3 });

        var ratio = new RatioFilter<double, double>(a, b).FilteredDataSeries;
        // Each Y is a divided by b at the same index: 2/1, 4/2 and 9/3.
        Assert.Equal(new[] { 2d, 2, 3 }, ratio.YValues.Cast<double>());

        b.Update(2, 9);
        Assert.Equal(new[] { 2d, 2, 1 }, ratio.YValues.Cast<double>());

        a.Append(3, 8);
        b.Append(3, 4);
        Assert.Equal(new[] { 2d, 2, 1, 2 }, ratio.YValues.Cast<double>());
    }

    [Fact]
    public void CandleFiltersFollowEditsOfTheirSource()
    {
        // Groups of three: point i opens at 10 + i, ranges from i to 20 + i and closes at 10 + i.
        var source = new OhlcDataSeries<double, double>();
        // The filter starts on an empty source, so every bar comes from the edits that follow.
        var grouped = new GroupedOhlcFilter<double, double>(source, 3);
        var bars = (IOhlcDataSeries<double, double>)grouped.FilteredDataSeries;
        source.Insert(0, 0, 10, 20, 0, 10);
        for (int i = 1; i < 9; i++)
        {
            // The partial last bar is completed, not left behind.
            source.Append(i, 10 + i, 20 + i, i, 10 + i);
        }
        // These are the closes of points 2, 5 and 8, the last point in each group.
        Assert.Equal(new[] { 12d, 15, 18 }, bars.CloseValues);

        // Changing the point that opens the second bar recomputes that bar.
        source.Update(3, 0, 100, -5, 13);
        // The second bar now opens at point 3's new open of 0 and its high is 100; the other bars
        // keep opens 10 and 16 and highs 22 and 28.
        Assert.Equal(new[] { 10d, 0, 16 }, bars.OpenValues);
        Assert.Equal(new[] { 22d, 100, 28 }, bars.HighValues);

        // Removing points that fill two bars drops both, and appends resume from the first bar.
        source.RemoveRange(1, 7);
        source.Append(9, 19, 29, 9, 19);
        source.Append(10, 20, 30, 10, 20);
        // Points 0 and 8 are left as one partial bar; point 9 completes it with close 19, and
        // point 10 starts a new bar that closes at 20.
        Assert.Equal(new[] { 19d, 20 }, bars.CloseValues);

        // A Renko filter can start on an empty source: a rise of 2 gives two bricks of 1.
        var prices = new OhlcDataSeries<DateTime, double>();
        var bricks = new RenkoFilter<double>(prices, 1, RenkoSource.Close, new OhlcDataSeries<DateTime, double>(), null).FilteredDataSeries;
        prices.Append(new DateTime(2020, 1, 1), 10, 10, 10, 10);
        prices.Append(new DateTime(2020, 1, 2), 12, 12, 12, 12);
        Assert.Equal(new[] { 11d, 12 }, ((IOhlcDataSeries<DateTime, double>)bricks).CloseValues);
    }

    [Fact]
    public void MovingAverageFollowsInsertsAndRemovals()
    {
        var source = new UniformXyDataSeries<double>(new[] { 1d, 2, 3, 4, 5, 6 });
        var averages = new MovingAverageFilter(source, 2).FilteredDataSeries;

        source.Insert(2, 10);
        // After the insert the Y values are 1, 2, 10, 3, 4, 5, 6. Each average is over a point and
        // the one before it, and the first point has none, hence NaN.
        Assert.Equal(new[] { double.NaN, 1.5, 6, 6.5, 3.5, 4.5, 5.5 }, averages.YValues.Cast<double>());

        source.RemoveRange(1, 2);
        // Removing the 2 and the 10 leaves 1, 3, 4, 5, 6.
        Assert.Equal(new[] { double.NaN, 2, 3.5, 4.5, 5.5 }, averages.YValues.Cast<double>());
    }

    [Fact]
    public void WindowedFilterKeepsOnePointPerSourcePointThroughInsertsAndRemoves()
    {
        var source = new XyDataSeries<double, double>();
        source.Append(new[] { 0d, 1, 2, 3 }, new[] { 2d, 4, 6, 8 });
        var filtered = new WindowedDataFilter<double>(source, 2).FilteredDataSeries;

        // More points than the filtered series holds, inserted in the middle: each gets its own X,
        // and the average over it and its predecessor.
        source.InsertRange(1, new[] { 0.2, 0.4, 0.6, 0.8, 0.9 }, new[] { 10d, 10, 10, 10, 10 });
        Assert.Equal(source.XValues, filtered.XValues.Cast<double>());
        // Y is now 2, 10, 10, 10, 10, 10, 4, 6, 8: the 6 averages 2 and 10, and the 7 averages 10
        // and 4.
        Assert.Equal(new[] { double.NaN, 6, 10, 10, 10, 10, 7, 5, 7 }, filtered.YValues.Cast<double>());

        source.RemoveRange(1, 5);
        Assert.Equal(new[] { 0d, 1, 2, 3 }, filtered.XValues.Cast<double>());
        Assert.Equal(new[] { double.NaN, 3, 5, 7 }, filtered.YValues.Cast<double>());
    }

    [Fact]
    public void XyzFilterScalesAnUnsortedSourceInItsOrder()
    {
        var source = new XyzDataSeries<double, double, double> { AcceptsUnsortedData = true };
        source.Append(new[] { 2d, 0 }, new[] { 1d, 2 }, new[] { 3d, 4 });

        var filtered = (IXyzDataSeries)new XyzFilter<double, double, double>(source, 2, 3).FilteredDataSeries;
        Assert.Equal(new[] { 2d, 0 }, filtered.XValues.Cast<double>());
        // The X order 2, 0 is kept as given, and the Z values 3 and 4 come out as 9 and 12.
        Assert.Equal(new[] { 9d, 12 }, filtered.ZValues.Cast<double>());
    }
}
