/*
 * Selects original, clockwise or counterclockwise winding for contours.
 */
namespace SciChart.Drawing.DirectX.Engine2D.Tess
{
    internal enum ContourOrientation
    {
        Original,
        Clockwise,
        CounterClockwise
    }
}
