using System;
using System.Linq;
using System.Windows;
using SciChart.Charting.Model;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Charting.Visuals.RenderableSeries.MarketProfileSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using Xunit;

/// <summary>
/// The heatmap, contour and market-profile series are WPF elements: these tests go through what
/// their drawing providers and hit testers read, the heatmap data series, the contour tracer and
/// the market-profile helper's binning.
/// </summary>
public class HeatmapContourMarketProfileTests
{
    [Fact]
    public void UniformHeatmapCellsGiveTheRangesIndicesAndHitsTheProvidersRead()
    {
        // 3 rows by 4 columns: z[y, x] = 10y + x, one NaN.
        var z = new double[3, 4];
        for (var y = 0; y < 3; y++)
        {
            for (var x = 0; x < 4; x++)
            {
                z[y, x] = 10 * y + x;
            }
        }
        z[2, 3] = double.NaN;
        var series = new UniformHeatmapDataSeries<double, double, double>(z, 100d, 5d, 0d, 1d);
        var changes = 0;
        series.DataSeriesChanged += (s, e) => changes++;

        Assert.Equal(new[] { 100d, 120d }, new[] { series.XRange.Min.ToDouble(), series.XRange.Max.ToDouble() });
        Assert.Equal(new[] { 0d, 3d }, new[] { series.YRange.Min.ToDouble(), series.YRange.Max.ToDouble() });

        // The provider draws the columns of the visible range, clamped to the cells, up to the
        // right edge of the last one.
        var columns = series.GetXIndicesRange(new DoubleRange(107, 300));
        Assert.Equal(new[] { 1, 3 }, new[] { columns.Min, columns.Max });
        Assert.Equal(120d, series.GetXValueAsDouble(columns.Max + 1));

        var hit = series.ToHitTestInfo(112.5, 1.5);
        Assert.True(hit.IsHit);
        Assert.Equal(12d, hit.ZValue.ToDouble());
        Assert.Equal(new[] { 110d, 1d }, new[] { hit.XValue.ToDouble(), hit.YValue.ToDouble() });
        Assert.False(series.ToHitTestInfo(99d, 1.5).IsHit);

        // NaN cells take no part in the Z range; an updated cell does, and tells of its change.
        Assert.Equal(new[] { 0d, 22d }, new[] { series.ZMinDouble, series.ZMaxDouble });
        series.UpdateZValue(0, 0, 50d);
        Assert.Equal(50d, series.ZMaxDouble);
        Assert.Equal(1, changes);
    }

    [Fact]
    public void NonUniformHeatmapCellsTakeTheirSizesFromTheEdgeMappingsAndItsDoublesFollowUpdates()
    {
        var xEdges = new[] { 0d, 1d, 3d, 6d };
        var yEdges = new[] { 0d, 10d, 30d };
        var series = new NonUniformHeatmapDataSeries<double, double, int>(new[,] { { 1, 2, 3 }, { 4, 5, 6 } }, i => xEdges[i], i => yEdges[i]);

        Assert.Equal(new[] { 1d, 2d, 3d }, series.XOffsets);
        Assert.Equal(new[] { 10d, 20d }, series.YOffsets);
        Assert.Equal(1, series.GetXIndex(2.9));
        Assert.Equal(1, series.GetYIndex(30d));

        Assert.Equal(6d, series.GetZValuesAsDoubles()[1, 2]);
        series.UpdateZValue(2, 1, 60d);
        Assert.Equal(60, series.GetZValue(1, 2));
        Assert.Equal(60d, series.GetZValuesAsDoubles()[1, 2]);
    }

    [Fact]
    public void TheContourTracerClosesTheLineAroundAPeakAndLaterLevelsAboveItFindNone()
    {
        var tracer = new ContourTracer(new double[,] { { 0, 0, 0 }, { 0, 1, 0 }, { 0, 0, 0 } });

        var contours = tracer.ExtractContours(0.5, false);
        var lines = tracer.ProjectToScreen(contours, new Rect(0, 0, 30, 30), 30, 10, 10, false, false, false).ToList();

        // Grid point i lies at i + 0.5: the level crosses each edge of the peak half way.
        var line = Assert.Single(lines);
        Assert.Equal(new[] { new Point(15, 20), new Point(20, 15), new Point(15, 10), new Point(10, 15), new Point(15, 20) }, line);
        Assert.Empty(tracer.ExtractContours(2, false));

        // Joined by sorted endpoints, a line that crosses one cell only is kept too.
        var edge = new ContourTracer(new double[,] { { 0, 1 }, { 0, 1 } });
        var joined = edge.ProjectToScreen(edge.ExtractContours(0.5, true), new Rect(0, 0, 30, 30), 30, 10, 10, false, false, false);
        Assert.Equal(new[] { new Point(10, 5), new Point(10, 15) }, Assert.Single(joined));
    }

    private class Tick : ITick
    {
        public double Price { get; set; }

        public DateTime TimeStamp { get; set; }

        public BidOrAsk BidOrAsk { get; set; }

        public long Volume { get; set; }
    }

    [Fact]
    public void TheMarketProfileSumsEachCandlesTicksIntoThePriceLevelsBetweenItsLowAndHigh()
    {
        var helper = new MarketProfileSeriesHelper();
        var levels = new TickCoordinates(new double[0], new[] { 10.0, 10.3, 10.6, 10.9 }, new float[0], new[] { 100f, 70f, 40f, 10f });
        helper.ComputeBinVolumes(new OhlcPointSeries(), new IPointMetadata[0], levels, null);

        var candle = new CandlestickMetaData();
        candle.AddTick(new Tick { Price = 9.7, BidOrAsk = BidOrAsk.Ask, Volume = 100 });
        candle.AddTick(new Tick { Price = 10.05, BidOrAsk = BidOrAsk.Ask, Volume = 5 });
        candle.AddTick(new Tick { Price = 10.1, BidOrAsk = BidOrAsk.Bid, Volume = 3 });
        candle.AddTick(new Tick { Price = 10.2, BidOrAsk = BidOrAsk.Ask, Volume = 2 });
        candle.AddTick(new Tick { Price = 10.5, BidOrAsk = BidOrAsk.Bid, Volume = 7 });
        helper.ComputeCandleProfile(candle, 10.0, 10.6);

        // A level takes the ticks within half a tick size (0.3) of it; the tick below the first
        // level and the level above the candle's high get nothing.
        Assert.Equal(new long[] { 5, 2, 0, 0 }, Enumerable.Range(0, 4).Select(i => helper.binVolumes[i, 0]));
        Assert.Equal(new long[] { 3, 0, 7, 0 }, Enumerable.Range(0, 4).Select(i => helper.binVolumes[i, 1]));
        Assert.Equal(8, helper.previousBinTotal);
        Assert.Equal(BidOrAsk.Bid, helper.dominantSide);
        Assert.Equal(new[] { 100f, 70f, 40f }, helper.GetTickCoordinatesForCandle(candle));
    }
}
