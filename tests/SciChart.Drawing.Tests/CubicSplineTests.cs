/*
 * Checks that re-initializing a filled spline with only two points leaves it evaluating to zero.
 */
using Xunit;

public class CubicSplineTests
{
    [Fact]
    public void InitializeWithTwoPointsEmptiesAFilledSpline()
    {
        CubicSpline spline = new CubicSpline(3, new double[] { 0, 1, 2 }, new double[] { 5, 5, 5 });

        spline.Initialize(2, new double[] { 0, 1 }, new double[] { 1, 2 });

        Assert.Equal(0d, spline.Evaluate(1.5));
    }
}
