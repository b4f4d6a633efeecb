using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.IndexDataProviders;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using Xunit;

/// <summary>
/// The axes and annotations are WPF elements, which don't run here: these tests go through the
/// coordinate calculators the axes get from CoordinateCalculatorFactory, and through the
/// conversions an annotation places itself and moves its base points with.
/// </summary>
public class AxisAndAnnotationTests
{
    private static ICoordinateCalculator<double> Calculator(AxisParams axisParams)
    {
        axisParams.AvailableWidth = axisParams.AxisSize;
        return new CoordinateCalculatorFactory().New(axisParams);
    }

    private static ICoordinateCalculator<double> XAxis(double min, double max)
    {
        return Calculator(new AxisParams { AxisSize = 401, VisibleMin = min, VisibleMax = max, IsXAxis = true, IsHorizontalAxis = true });
    }

    private static ICoordinateCalculator<double> YAxis(double min, double max)
    {
        return Calculator(new AxisParams { AxisSize = 201, VisibleMin = min, VisibleMax = max });
    }

    [Fact]
    public void AnnotationPlacesItsValuesOnNumericAxesAndMovingABasePointGivesItsNewValues()
    {
        var x = XAxis(0, 100);
        var y = YAxis(-10, 10);

        // Values grow to the right on the X axis and upwards on the Y axis (pixels grow down).
        Assert.Equal(100d, AnnotationHelper.ToCoordinate(25d, 401, x, false), 9);
        Assert.Equal(50d, AnnotationHelper.ToCoordinate(5d, 201, y, false), 9);
        Assert.Equal(25d, AnnotationHelper.FromCoordinate(100, 401, x, false).ToDouble(), 9);
        Assert.True(double.IsNaN(AnnotationHelper.ToCoordinate(null, 401, x, false)));

        // Relative coordinates are fractions of the canvas, whatever the axis.
        Assert.Equal(200.5, AnnotationHelper.ToCoordinate(0.5, 401, x, true), 9);
        Assert.True(AnnotationHelper.IsRelative(AnnotationCoordinateMode.RelativeX, true));
        Assert.False(AnnotationHelper.IsRelative(AnnotationCoordinateMode.RelativeX, false));

        // A base point dragged to (300, 150) takes X1 and Y1 from the pixel.
        var values = AnnotationHelper.FromCoordinates(new Point(300, 150), x, y, new Size(401, 201), AnnotationCoordinateMode.Absolute);
        Assert.Equal(75d, values[0].ToDouble(), 9);
        Assert.Equal(-5d, values[1].ToDouble(), 9);

        // On a rotated chart the X axis runs down the screen: the vertical pixel is its value.
        var verticalX = Calculator(new AxisParams { AxisSize = 201, VisibleMin = 0, VisibleMax = 100, IsXAxis = true });
        var horizontalY = Calculator(new AxisParams { AxisSize = 401, VisibleMin = -10, VisibleMax = 10, IsHorizontalAxis = true });
        var rotated = AnnotationHelper.FromCoordinates(new Point(300, 150), verticalX, horizontalY, new Size(401, 201), AnnotationCoordinateMode.Absolute);
        Assert.Equal(75d, rotated[0].ToDouble(), 9);
    }

    [Fact]
    public void CategoryAxisTicksFallOnWholePointsEvenlySpacedAndShowTheirCategories()
    {
        // Trading days: no room is left for the weekend between Friday the 5th and Monday the 8th.
        var days = new[] { 1, 2, 3, 4, 5, 8, 9, 10, 11, 12, 15 }.Select(d => (object)new DateTime(2021, 2, d)).ToList();
        var axis = new AxisParams { AxisSize = 500, VisibleMin = 0, VisibleMax = 10, IsXAxis = true, IsHorizontalAxis = true, IsCategoryAxis = true, XValues = days, xIsSorted = true };
        var calculator = (ICategoryCoordinateCalculator)Calculator(axis);

        var delta = DeltaCalculatorFactory.Numeric.GetDeltaFromRange(0, 10, 5, 6);
        var ticks = new NumericTickProvider().GetMajorTicks(new IndexRange(0, 10), delta);

        Assert.Equal(new[] { 0d, 2, 4, 6, 8, 10 }, ticks);
        Assert.Equal(new[] { 0d, 100, 200, 300, 400, 500 }, ticks.Select(t => calculator.GetCoordinate(t)));
        Assert.Equal(new DateTime(2021, 2, 8), calculator.TransformIndexToData(5).ToDateTime());
        // An index before the first point, as when the range is scrolled past the start, gives the first category.
        Assert.Equal(new DateTime(2021, 2, 1), calculator.TransformIndexToData(-2).ToDateTime());
        Assert.Equal(5, calculator.TransformDataToIndex(new DateTime(2021, 2, 8)));

        // Flipped, the first category is at the far end.
        axis.FlipCoordinates = true;
        Assert.Equal(500d, Calculator(axis).GetCoordinate(0), 9);
    }

    [Fact]
    public void IndexAxisGivesEachPointOneStepHoweverFarApartTheValues()
    {
        var series = new XyDataSeries<double>();
        foreach (var xValue in new[] { 0d, 1, 2, 10, 11, 12 })
        {
            series.Append(xValue, xValue);
        }

        var provider = new DataSeriesIndexDataProvider(series);
        var calculator = Calculator(new AxisParams { AxisSize = 500, VisibleMin = 0, VisibleMax = 12, IsXAxis = true, IsHorizontalAxis = true, IsIndexAxis = true, indexCalculator = provider.IndexCalculator });

        // The gap between 2 and 10 takes one step, as between any two points.
        Assert.Equal(200d, calculator.GetCoordinate(2), 9);
        Assert.Equal(300d, calculator.GetCoordinate(10), 9);
        Assert.Equal(250d, calculator.GetCoordinate(6), 9);
        Assert.Equal(10d, calculator.GetDataValue(300), 9);

        // Appending a point rebuilds the index: 13 is the seventh point.
        series.Append(13d, 13d);
        Assert.Equal(6d, provider.IndexCalculator.GetIndex(13), 9);

        // A series refused while unsorted is taken when it is set again once sorted.
        var unsorted = new XyDataSeries<double> { AcceptsUnsortedData = true };
        unsorted.Append(new[] { 2d, 0, 1 }, new[] { 0d, 0, 0 });
        var axisProvider = new DefaultDataSeriesIndexDataProvider();
        Assert.Throws<ArgumentException>(() => axisProvider.SetDataSeries(unsorted));
        unsorted.Clear();
        unsorted.Append(new[] { 0d, 10, 20 }, new[] { 0d, 0, 0 });
        axisProvider.SetDataSeries(unsorted);
        Assert.Equal(1d, axisProvider.IndexCalculator.GetIndex(10), 9);
    }

    [Fact]
    public void DiscontinuousAxisSkipsTheWeekend()
    {
        var calendar = new DefaultDiscontinuousDateTimeCalendar();
        calendar.SkipDaysInWeek.Add(DayOfWeek.Saturday);
        calendar.SkipDaysInWeek.Add(DayOfWeek.Sunday);

        // Thursday 4th to Tuesday 9th February 2021: three business days, the weekend left out.
        var from = new DateTime(2021, 2, 4);
        var to = new DateTime(2021, 2, 9);
        var calculator = Calculator(new AxisParams { AxisSize = 301, VisibleMin = from.ToDouble(), VisibleMax = to.ToDouble(), IsXAxis = true, IsHorizontalAxis = true, HasDiscontinuousAxis = true, Calendar = calendar });

        var saturday = calculator.GetCoordinate(new DateTime(2021, 2, 6).ToDouble());
        var monday = calculator.GetCoordinate(new DateTime(2021, 2, 8).ToDouble());
        Assert.Equal(200d, calculator.GetCoordinate(new DateTime(2021, 2, 6).ToDouble()), 6);
        Assert.Equal(saturday, monday, 6);
        Assert.Equal(100d, calculator.GetCoordinate(new DateTime(2021, 2, 5).ToDouble()), 6);

        // Skip days given as a new collection count, and so do later changes to it.
        var assigned = new DefaultDiscontinuousDateTimeCalendar { SkipDaysInWeek = new ObservableCollection<DayOfWeek> { DayOfWeek.Saturday } };
        Assert.True(assigned.IsDayInGap(new DateTime(2021, 2, 6)));
        assigned.SkipDaysInWeek.Add(DayOfWeek.Sunday);
        Assert.True(assigned.IsDayInGap(new DateTime(2021, 2, 7)));
        Assert.False(assigned.IsDayInGap(new DateTime(2021, 2, 8)));
    }
}
