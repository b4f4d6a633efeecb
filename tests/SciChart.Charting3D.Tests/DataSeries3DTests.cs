/*
 * Exercises the 3D data series through their public members: appending to, editing and reporting
 * ranges of XYZ series, their change events and batched suspension, and uniform and non-uniform
 * grids indexed by X and Z cell. Ranges are read as doubles through MinMax, and point series are
 * taken in using blocks so they are disposed.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using Xunit;

public class DataSeries3DTests
{
    /// <summary>
    /// Converts a range's bounds to doubles so the assertions compare plain arrays whatever the
    /// range's generic type.
    /// </summary>
    private static double[] MinMax(IRange range)
    {
        return new[] { range.Min.ToDouble(), range.Max.ToDouble() };
    }

    [Fact]
    public void XyzSeriesAppendsPointsAndReportsItsRanges()
    {
        var series = new XyzDataSeries3D<double, double, double>();
        var changes = new List<DataSeriesAction>();
        series.DataSeriesChanged += (s, e) => changes.Add(e.DataSeriesAction);

        // A single append and an array append each raise one change event, so two are counted
        // below, both of them Append.
        series.Append(1, 10, -5, null);
        series.Append(new[] { 4d, -2 }, new[] { 30d, 20 }, new[] { 0d, 7 }, null);

        Assert.Equal(3, series.Count);
        Assert.Equal(new[] { -2d, 4 }, MinMax(series.XRange));
        Assert.Equal(new[] { 10d, 30 }, MinMax(series.YRange));
        Assert.Equal(new[] { -5d, 7 }, MinMax(series.ZRange));
        Assert.Equal(2, changes.Count);
        Assert.All(changes, action => Assert.Equal(DataSeriesAction.Append, action));

        using (var points = series.ToPointSeries<IXyzPointSeries3D>())
        {
            Assert.Equal(3, points.Count);
            Assert.Equal(30d, points.YValues[1]);
            // Index 2 holds the last point of the array append, whose X is -2.
            Assert.Equal(-2d, points.GetXValue(2, 0));
        }
    }

    [Fact]
    public void XyzSeriesEditsKeepTheColumnsInStepAndNaNStaysOutOfTheRange()
    {
        var series = new XyzDataSeries3D<double, double, double>();
        series.Append(new[] { 0d, 1, 2, 3 }, new[] { 0d, 1, 2, 3 }, new[] { 0d, 1, 2, 3 }, null);

        // The update sets row 1 to Y NaN and Z 9. The insert puts (-1, -10, -1) first. Removing
        // two rows from index 3 then drops X 2 and 3, leaving X -1, 0, 1 and Z -1, 0, 9, with the
        // NaN Y left out of the Y range.
        series.Update(1, 1, double.NaN, 9);
        series.Insert(0, -1, -10, -1, null);
        series.RemoveRange(3, 2);

        Assert.Equal(new[] { -1d, 0, 1 }, series.XValues);
        Assert.Equal(new[] { -1d, 0, 9 }, series.ZValues);
        Assert.Equal(new[] { -10d, 0 }, MinMax(series.YRange));
        // The fourth column, passed as null in every call, still moves in step with the others.
        Assert.Equal(3, series.WValues.Count);

        series.Clear();
        // Once cleared, the series has no values, so its range is undefined rather than
        // zero-width.
        Assert.False(series.XRange.IsDefined);
    }

    [Fact]
    public void XyzSeriesRefusesValuesOfDifferentLengths()
    {
        var series = new XyzDataSeries3D<double, double, double>();

        // The Y array holds one value against two. The call throws and appends nothing, so no
        // column is left longer than the others.
        Assert.Throws<InvalidOperationException>(() => series.Append(new[] { 1d, 2 }, new[] { 1d }, new[] { 1d, 2 }, null));
        Assert.Equal(0, series.Count);
    }

    [Fact]
    public void SuspendedSeriesRaisesOneChangeWhenResumed()
    {
        var series = new XyzDataSeries3D<double, double, double>();
        var raised = 0;
        series.DataSeriesChanged += (s, e) => raised++;

        // Appends inside the block raise nothing. Disposing the token raises one event for both
        // and leaves the series marked dirty.
        using (series.SuspendUpdates())
        {
            series.Append(1, 1, 1, null);
            series.Append(2, 2, 2, null);
            Assert.Equal(0, raised);
        }

        Assert.Equal(1, raised);
        Assert.True(series.IsDirty);
    }

    [Fact]
    public void UniformGridIndexesCellsByXAndZAndUpdatesThem()
    {
        // The grid has three columns by two rows, with X = StartX + i·StepX and Z = StartZ +
        // j·StepZ. Column 2 therefore sits at 10 + 2·5 = 20, and row 1 at -1 + 0.5 = -0.5.
        var series = new UniformGridDataSeries3D<double>(3, 2) { StartX = 10, StepX = 5, StartZ = -1, StepZ = 0.5 };
        var raised = 0;
        series.DataSeriesChanged += (s, e) => raised++;

        // The indexer takes the X column first and the Z row second, while InternalArray is stored
        // row first, hence [1][2]. Each set raises a change, including one that overwrites a cell.
        series[2, 1] = 7;
        series[0, 0] = -3;
        series[2, 1] = 8;

        Assert.Equal(8d, series[2, 1]);
        Assert.Equal(8d, series.InternalArray[1][2]);
        Assert.Equal(3, raised);
        Assert.Equal(20d, series.GetX(2));
        Assert.Equal(-0.5, series.GetZ(1));
        Assert.Equal(new[] { 10d, 20 }, MinMax(series.XRange));
        // The Y range spans the cell values, -3 to 8, with the untouched cells at 0 lying inside
        // it.
        Assert.Equal(new[] { -3d, 8 }, MinMax(series.YRange));
        Assert.Equal(new[] { -1d, -0.5 }, MinMax(series.ZRange));

        using (var points = series.ToPointSeries<IGridPointSeries3D>())
        {
            Assert.Equal(3, points.CountX);
            Assert.Equal(2, points.CountZ);
            // The point series' Values are indexed row first as well.
            Assert.Equal(8d, points.Values[1, 2]);
            Assert.Equal(15d, points.GetX(1));
            Assert.Equal(20d, points.GetXValue(1, 2));
        }

        series.Clear();
        // Clear zeroes the cells rather than removing them, so the indexer still reaches [2, 1].
        Assert.Equal(0d, series[2, 1]);
    }

    [Fact]
    public void NonUniformGridPlacesCellsThroughItsMappings()
    {
        // X comes from i*i over columns 0 to 2, giving 0 to 4, and Z from 100 + j over rows 0 to
        // 1, giving 100 to 101.
        var series = new NonUniformGridDataSeries3D<double>(3, 2, i => i * i, j => 100 + j);

        Assert.Equal(new[] { 0d, 4 }, MinMax(series.XRange));
        Assert.Equal(new[] { 100d, 101 }, MinMax(series.ZRange));
    }
}
