/*
 * Checks dashed-line splitting: a DashSplittingContext holds a dash pattern and how far through it
 * drawing has got, and DashedLineEnumerator lays out one line at a time into dash segments, so the
 * pattern carries on across consecutive lines and a line starting outside the render area is laid
 * out from its clipped start.
 */
using System.Collections.Generic;
using System.Windows;
using Xunit;

public class DashSplittingTests
{
    /// <summary>
    /// Collects each dash's start and end X, rounded to nine decimals so floating-point error does
    /// not break the equality checks.
    /// </summary>
    private static List<double[]> Dashes(DashedLineEnumerator dashes)
    {
        List<double[]> result = new List<double[]>();
        while (dashes.MoveNext())
        {
            result.Add(new[] { System.Math.Round(dashes.Current.StartX, 9), System.Math.Round(dashes.Current.EndX, 9) });
        }

        return result;
    }

    [Fact]
    public void DashPatternCarriesOverFromOneLineToTheNext()
    {
        DashSplittingContext context = new DashSplittingContext();
        context.Reset(new double[] { 4, 2 });
        DashedLineEnumerator dashes = new DashedLineEnumerator();
        Size viewport = new Size(100, 100);

        dashes.SetLine(new Point(0, 10), new Point(10, 10), viewport, context);
        List<double[]> first = Dashes(dashes);
        dashes.SetLine(new Point(10, 10), new Point(15, 10), viewport, context);
        List<double[]> second = Dashes(dashes);

        // Pattern 4 on, 2 off over 10 units gives dashes 0 to 4 and 6 to 10.
        Assert.Equal(new[] { new double[] { 0, 4 }, new double[] { 6, 10 } }, first);
        // The first line ended on a whole dash, so the next starts with the 2-long gap.
        Assert.Equal(new[] { new double[] { 12, 15 } }, second);
    }

    [Fact]
    public void DashesOfALineClippedAtItsStartBeginAtTheClippedStart()
    {
        DashSplittingContext context = new DashSplittingContext();
        context.Reset(new double[] { 4, 2 });
        DashedLineEnumerator dashes = new DashedLineEnumerator();

        // The line starts 10 to the left of the render area, so only 0..10 is laid out.
        dashes.SetLine(new Point(-10, 10), new Point(10, 10), new Size(100, 100), context);

        // These match the dashes of a line starting at 0, so the pattern is laid from the clipped
        // point rather than from -10.
        Assert.Equal(new[] { new double[] { 0, 4 }, new double[] { 6, 10 } }, Dashes(dashes));
    }
}
