/*
 * Numbers the three 3D axes: X is 0, Y is 1, Z is 2.
 */
namespace SciChart.Charting3D.Axis
{
    public enum Axis3D
    {
        XAxis = 0,
        YAxis = 1,
        ZAxis = 2,
    }
}
