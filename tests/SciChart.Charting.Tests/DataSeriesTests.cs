using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using Xunit;

public class DataSeriesTests
{
    private static XyDataSeries<double> Squares(int count)
    {
        var series = new XyDataSeries<double>();
        for (int i = 0; i < count; i++)
        {
            series.Append(i, i * i);
        }

        return series;
    }

    [Fact]
    public void AppendedPointsGiveTheSeriesAndWindowedRanges()
    {
        var series = Squares(10);

        Assert.Equal(10, series.Count);
        Assert.Equal(0d, series.XRange.Min.ToDouble());
        Assert.Equal(9d, series.XRange.Max.ToDouble());
        Assert.Equal(81d, series.YRange.Max.ToDouble());

        // The window reaches the points just outside the range, so lines crossing its edges are drawn.
        var window = series.GetIndicesRange(new DoubleRange(2.5, 5.5));
        Assert.Equal(new[] { 2, 6 }, new[] { window.Min, window.Max });
        var yRange = series.GetWindowedYRange(new DoubleRange(2.5, 5.5));
        Assert.Equal(new[] { 4d, 36d }, new[] { yRange.Min.ToDouble(), yRange.Max.ToDouble() });
    }

    [Fact]
    public void PositiveXRangeStartsAtTheFirstValueAboveAnExactZero()
    {
        var series = new XyDataSeries<double>();
        series.Append(new[] { -1d, 0, 0.5, 2 }, new[] { 1d, 2, 3, 4 });

        var positive = series.GetXRange(true);
        Assert.Equal(new[] { 0.5, 2d }, new[] { positive.Min.ToDouble(), positive.Max.ToDouble() });
    }

    [Fact]
    public void ChangesWhileSuspendedRaiseOneChangeWhenTheOuterSuspenderEnds()
    {
        var series = Squares(3);
        int raised = 0;
        series.DataSeriesChanged += (sender, e) => raised++;

        using (series.SuspendUpdates())
        {
            using (series.SuspendUpdates())
            {
                series.Append(3, 9);
            }

            series.Append(4, 16);
            Assert.Equal(0, raised);
        }

        Assert.Equal(1, raised);
        series.Append(5, 25);
        Assert.Equal(2, raised);
    }

    [Fact]
    public void UnsortedXIsRefusedUnlessTheSeriesAcceptsIt()
    {
        var series = Squares(3);
        Assert.Throws<InvalidOperationException>(() => series.Append(1, 1));

        var accepting = new XyDataSeries<double> { AcceptsUnsortedData = true };
        accepting.Append(new[] { 2d, 0, 1 }, new[] { 4d, 0, 1 });
        Assert.False(accepting.IsSorted);
        // Unsorted points can lie anywhere, so every index is in the window.
        var window = accepting.GetIndicesRange(new DoubleRange(0, 0.5));
        Assert.Equal(new[] { 0, 2 }, new[] { window.Min, window.Max });
    }

    [Fact]
    public void HitTestFindsTheNearestPointWithinTheRadiusOnly()
    {
        var series = Squares(10);

        Assert.Equal(4, series.FindClosestPoint(4.2, 16.5, 1, 1));
        // Y distances are scaled into X units: on a tall Y axis (ratio 0.01) the point at 4 is
        // nearest; unscaled, no point lies within the radius.
        Assert.Equal(4, series.FindClosestPoint(4.4, 24, 0.01, 1));
        Assert.Equal(-1, series.FindClosestPoint(4.4, 24, 1, 1));
    }
}
