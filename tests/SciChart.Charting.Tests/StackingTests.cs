using System;
using SciChart.Charting.Visuals.RenderableSeries;
using Xunit;

/// <summary>
/// The stacking the stacked column and mountain series hand to the surface's wrappers (the series
/// themselves are WPF elements, which do not load here).
/// </summary>
public class StackingTests
{
    [Fact]
    public void AStackedValueStandsOnTheSumOfTheValuesBelowItWithGapsCountingAsZero()
    {
        var values = new[] { 1d, double.NaN, -0.5, 3d };

        Assert.Equal(Tuple.Create(1d, 0d), StackedValues.Accumulate(values, 0, false));
        Assert.Equal(Tuple.Create(0.5, 1d), StackedValues.Accumulate(values, 2, false));
        Assert.Equal(Tuple.Create(3.5, 0.5), StackedValues.Accumulate(values, 3, false));
        Assert.True(double.IsNaN(StackedValues.Accumulate(values, 1, false).Item1));
    }

    [Fact]
    public void AOneHundredPercentStackShowsEachValueAsItsShareOfTheGroup()
    {
        var values = new[] { 1d, 1d, 2d };

        Assert.Equal(Tuple.Create(50d, 25d), StackedValues.Accumulate(values, 1, true));
        Assert.Equal(Tuple.Create(100d, 50d), StackedValues.Accumulate(values, 2, true));
    }
}
