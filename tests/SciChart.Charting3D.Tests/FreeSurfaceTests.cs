using System;
using SciChart.Charting3D.Model;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using Xunit;

public class FreeSurfaceTests
{
    private static double[] MinMax(IRange range)
    {
        return new[] { Math.Round(range.Min.ToDouble(), 9), Math.Round(range.Max.ToDouble(), 9) };
    }

    [Fact]
    public void CylindroidRangesFollowItsSizeAndOffset()
    {
        var series = new CylindroidDataSeries3D<double>(5, 3) { A = 2, B = 3, H = 4 };

        Assert.Equal(new[] { -2d, 2 }, MinMax(series.XRange));
        Assert.Equal(new[] { -3d, 3 }, MinMax(series.ZRange));
        Assert.Equal(new[] { -4d, 4 }, MinMax(series.YRange));

        series.OffsetY = 10;
        Assert.Equal(new[] { 6d, 14 }, MinMax(series.YRange));
    }

    [Fact]
    public void PushedDisplacementRowsRaiseThePolarSurface()
    {
        var series = new PolarDataSeries3D<double>(3, 2);
        var flat = MinMax(series.YRange);

        series.PushRow(new[] { 0d, 5, 0 });
        Assert.Equal(flat[1] + 5, MinMax(series.YRange)[1]);

        Assert.Throws<ArgumentException>(() => series.PushRow(new[] { 1d }));
    }
}
