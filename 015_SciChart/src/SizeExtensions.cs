/*
 * Gives an origin-anchored rectangle's four corners, clockwise on screen starting top-left.
 */
using System.Windows;

internal static class SizeExtensions
{
    internal static Point[] ToCornerPoints(this Size size)
    {
        return new[]
        {
            new Point(0, 0),
            new Point(size.Width, 0),
            new Point(size.Width, size.Height),
            new Point(0, size.Height),
        };
    }
}
