/*
 * X, Y or both directions; None is int.MaxValue, not zero.
 */
namespace SciChart.Charting
{
    public enum XyDirection
    {
        XDirection = 0,
        YDirection = 1,
        XYDirection = 2,
        None = 2147483647,
    }
}
