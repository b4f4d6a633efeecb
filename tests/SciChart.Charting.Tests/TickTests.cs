using System;
using System.Linq;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using Xunit;

public class TickTests
{
    /// <summary>
    /// What an axis hands its tick provider: the visible range and the deltas worked out for it.
    /// </summary>
    private sealed class AxisParams : IAxisParams
    {
        public IRange VisibleRange { get; set; }

        public IRange<double> GrowBy { get; set; }

        public IComparable MinorDelta { get; set; }

        public IComparable MajorDelta { get; set; }

        public IRange GetMaximumRange()
        {
            return VisibleRange;
        }
    }

    private static AxisParams WithDeltas(IDeltaCalculator calculator, IRange range, uint maxTicks)
    {
        var delta = calculator.GetDeltaFromRange(range.Min, range.Max, 5, maxTicks);
        return new AxisParams { VisibleRange = range, MajorDelta = delta.MajorDelta, MinorDelta = delta.MinorDelta };
    }

    [Fact]
    public void NumericAxisGetsNiceMajorAndMinorTicks()
    {
        var axis = WithDeltas(DeltaCalculatorFactory.Numeric, new DoubleRange(0.3, 9.7), 10);
        var provider = new NumericTickProvider();

        var majors = provider.GetMajorTicks(axis);
        var minors = provider.GetMinorTicks(axis);

        Assert.Equal(new[] { 1d, 2, 3, 4, 5, 6, 7, 8, 9 }, majors);
        Assert.Equal(0.4, minors.First(), 9);
        Assert.DoesNotContain(minors, m => majors.Any(t => Math.Abs(t - m) < 1e-9));

        // Each calculator keeps its own tick count: one made later with 3 does not change it.
        var tenTicks = new NumericTickCalculatorBase(0.3, 9.7, 5, 10);
        new NumericTickCalculatorBase(0.3, 9.7, 5, 3);
        tenTicks.Recalculate();
        Assert.Equal(1d, tenTicks.Delta.MajorDelta);
    }

    [Fact]
    public void DateTimeAxisOverAYearTicksOnTheFirstOfTheMonths()
    {
        var range = new DateRange(new DateTime(2020, 1, 15, 8, 0, 0), new DateTime(2021, 1, 15));
        var axis = WithDeltas(DeltaCalculatorFactory.DateTime, range, 8);

        var majors = new DateTimeTickProvider().GetMajorTicks(axis);

        Assert.Equal(new[] { new DateTime(2020, 4, 1), new DateTime(2020, 7, 1), new DateTime(2020, 10, 1), new DateTime(2021, 1, 1) }, majors);
    }

    [Fact]
    public void LogarithmicAxisTicksOnThePowersOfItsBase()
    {
        // Three decades for at most five ticks: one decade a major step, its nine units split
        // into five minor steps.
        var axis = WithDeltas(DeltaCalculatorFactory.Logarithmic, new DoubleRange(1, 1000), 5);
        var provider = new LogarithmicNumericTickProvider();

        var majors = provider.GetMajorTicks(axis);
        var minors = provider.GetMinorTicks(axis);

        Assert.Equal(new[] { 1d, 10, 100, 1000 }, majors.Select(t => Math.Round(t, 6)));
        Assert.Equal(new[] { 2.8, 4.6, 6.4, 8.2, 28 }, minors.Take(5).Select(t => Math.Round(t, 6)));
        Assert.Equal(12, minors.Count);
    }

    [Fact]
    public void TimeSpanAxisTicksOnWholeMultiplesOfItsDeltas()
    {
        // From -25 s to 50 s the deltas are 10 s and 2 s: the first major tick is the first
        // multiple at or above the start, even below zero, and no minor tick falls on a major.
        var axis = WithDeltas(DeltaCalculatorFactory.TimeSpan, new TimeSpanRange(TimeSpan.FromSeconds(-25), TimeSpan.FromSeconds(50)), 8);
        var provider = new TimeSpanTickProvider();

        var majors = provider.GetMajorTicks(axis);
        var minors = provider.GetMinorTicks(axis);

        Assert.Equal(new[] { -20d, -10, 0, 10, 20, 30, 40, 50 }, majors.Select(t => t.TotalSeconds));
        Assert.Equal(new[] { -24d, -22, -18, -16 }, minors.Take(4).Select(t => t.TotalSeconds));
        Assert.Equal(30, minors.Count);
    }

    [Fact]
    public void DiscontinuousAxisWeekTicksStartEachWeekOfTheMonth()
    {
        var calendar = new DefaultDiscontinuousDateTimeCalendar();
        var range = new DateRange(new DateTime(2021, 3, 1), new DateTime(2021, 3, 31));

        // With one label a week, each tick is the first date of its week.
        var weeks = WeekTickGenerator.GetWeekTickValues(calendar, range, 1, false).Select(t => t.ToDateTime());
        Assert.Equal(new[] { 1, 8, 15, 22 }.Select(d => new DateTime(2021, 3, d)), weeks);
    }
}
