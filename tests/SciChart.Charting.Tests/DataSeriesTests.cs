using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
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

        // On a uniform series the Y distance counts too: (2, 0) is nearer (1.4, 0) than (1, 10).
        var uniform = new UniformXyDataSeries<double>(new[] { 0d, 10, 0 });
        Assert.Equal(2, uniform.FindClosestPoint(1.4, 0d, 1, 1));
    }

    [Fact]
    public void FieldsContoursAndSkipRangesHoldAtTheirEdges()
    {
        // Each partial update recomputes the magnitudes of its own changed range; Clear empties
        // the field.
        var dx = new double[,] { { 1, 1 } };
        var field = new UniformVectorFieldDataSeries(0, 1, 0, 1, dx, new double[1, 2]);
        dx[0, 0] = 2;
        field.InvalidateParentSurface(RangeMode.None, new FieldDataDistributionArgs { ChangedIndexRange = new IndexRange(0, 0) });
        Assert.Equal(new[] { 2d, 1d }, field.GetCachedMagnitudes());
        dx[0, 1] = 5;
        field.InvalidateParentSurface(RangeMode.None, new FieldDataDistributionArgs { ChangedIndexRange = new IndexRange(1, 1) });
        Assert.Equal(new[] { 2d, 5d }, field.GetCachedMagnitudes());
        field.Clear();
        Assert.Equal(0, field.Count);

        // A level below the last one traced still finds the line around a low peak.
        var tracer = new ContourTracer(new double[,] { { 0, 0, 0 }, { 0, 0.3, 0 }, { 0, 0, 0 } });
        Assert.Empty(tracer.ExtractContours(0.5, false));
        Assert.Single(tracer.ExtractContours(0.1, false));

        // An inverted skip range is refused even when it is the only one.
        var calendar = new DefaultDiscontinuousDateTimeCalendar();
        calendar.SkipDayTimeRange.Add(new TimeSpanRange(TimeSpan.FromHours(17), TimeSpan.FromHours(9)));
        Assert.Throws<InvalidOperationException>(() => CalendarSkipValidator.ValuesFromCalendar(calendar));
    }

    [Fact]
    public void StripesPositiveYRangeLiftsOnlyANonPositiveLowerLevel()
    {
        var below = new StripeDataSeries<double, double>(new[] { 0d, 2 }, new[] { 1d, 3 }, -5d, 10d);
        var above = new StripeDataSeries<double, double>(new[] { 0d, 2 }, new[] { 1d, 3 }, 5d, 10d);

        var lifted = below.GetWindowedYRange(new IndexRange(0, 1), true);
        var kept = above.GetWindowedYRange(new IndexRange(0, 1), true);

        Assert.Equal(new[] { 1d, 10 }, new[] { lifted.Min.ToDouble(), lifted.Max.ToDouble() });
        Assert.Equal(new[] { 5d, 10 }, new[] { kept.Min.ToDouble(), kept.Max.ToDouble() });
    }

    private static T At<T>(double value)
    {
        if (typeof(T) == typeof(DateTime))
        {
            return (T)(object)new DateTime(2021, 1, 1).AddSeconds(value);
        }

        return (T)Convert.ChangeType(value, typeof(T));
    }

    private static void CheckSpacingAndSorting<TX, TY>() where TX : IComparable where TY : IComparable
    {
        var types = typeof(TX).Name + ", " + typeof(TY).Name;
        var y = At<TY>(1);

        // A block after a single point is judged by its own step.
        var series = new XyDataSeries<TX, TY>();
        series.Append(At<TX>(0), y);
        series.Append(new[] { At<TX>(2), At<TX>(4), At<TX>(6) }, new[] { y, y, y });
        Assert.True(series.DataIsEvenlySpaced, types);

        // After a removal the remaining step is the one the next point is judged by.
        series.RemoveRange(1, 2);
        series.Append(At<TX>(12), y);
        Assert.True(series.DataIsEvenlySpaced, types);

        // Removing the point that broke the order makes the series sorted again.
        Assert.Throws<InvalidOperationException>(() => series.Append(At<TX>(1), y));
        series.RemoveAt(3);
        Assert.True(series.IsSorted, types);
        series.Append(At<TX>(18), y);
        Assert.True(series.DataIsEvenlySpaced, types);
    }

    [Fact]
    public void SpacingAndSortingFollowBlocksAfterOnePointAndRemovals()
    {
        CheckSpacingAndSorting<double, uint>();
        CheckSpacingAndSorting<double, ushort>();
        CheckSpacingAndSorting<float, float>();
        CheckSpacingAndSorting<decimal, decimal>();
        CheckSpacingAndSorting<decimal, float>();
        CheckSpacingAndSorting<decimal, sbyte>();
        CheckSpacingAndSorting<short, ushort>();
        CheckSpacingAndSorting<byte, ulong>();
        CheckSpacingAndSorting<DateTime, decimal>();
        CheckSpacingAndSorting<DateTime, ulong>();
        CheckSpacingAndSorting<DateTime, byte>();
        CheckSpacingAndSorting<sbyte, decimal>();
        CheckSpacingAndSorting<int, short>();
        CheckSpacingAndSorting<uint, byte>();
        CheckSpacingAndSorting<DateTime, ushort>();
    }
}
