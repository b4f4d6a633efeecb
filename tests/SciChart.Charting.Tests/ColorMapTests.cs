using SciChart.Charting.Visuals.RenderableSeries;
using Xunit;

/// <summary>
/// The lookup table behind HeatmapColorPalette.GetColor, which the vector-field series colour
/// their arrows by (the palette itself is a WPF element, which does not load here).
/// </summary>
public class ColorMapTests
{
    [Fact]
    public void TheTableRunsBetweenTheStopsAndHoldsTheEndColoursOutsideThem()
    {
        // Black at 0.25, white at 0.75, sampled at offsets 0, 0.25, 0.5, 0.75, 1.
        var table = ColorLookupTable.Build(new[] { 0.25, 0.75 }, new[] { unchecked((int)0xFF000000), -1 }, 1d, 5);

        Assert.Equal(unchecked((int)0xFF000000), table[0]);
        Assert.Equal(unchecked((int)0xFF000000), table[1]);
        Assert.Equal(unchecked((int)0xFF808080), table[2]);
        Assert.Equal(-1, table[3]);
        Assert.Equal(-1, table[4]);
    }

    [Fact]
    public void OpacityScalesTheAlphaAndNoStopsGiveTransparent()
    {
        var table = ColorLookupTable.Build(new[] { 0d }, new[] { unchecked((int)0xFF102030) }, 0.5, 2);

        Assert.Equal(unchecked((int)0x80102030), table[0]);
        Assert.Equal(new[] { 0, 0 }, ColorLookupTable.Build(new double[0], new int[0], 1d, 2));
    }

    [Fact]
    public void AValueFallsOnItsShareOfTheRangeClampedToTheEnds()
    {
        Assert.Equal(0, ColorLookupTable.IndexOf(10, 10, 20, 11));
        Assert.Equal(5, ColorLookupTable.IndexOf(15, 10, 20, 11));
        Assert.Equal(10, ColorLookupTable.IndexOf(99, 10, 20, 11));
        Assert.Equal(0, ColorLookupTable.IndexOf(-5, 10, 20, 11));
        Assert.Equal(-1, ColorLookupTable.IndexOf(double.NaN, 10, 20, 11));
    }
}
