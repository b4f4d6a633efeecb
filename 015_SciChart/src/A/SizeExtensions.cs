/*
 * Lists the four corners of a rectangle of the given size anchored at the origin, clockwise on
 * screen from the top-left.
 */
using System.Windows;

namespace A
{
    internal static class SizeExtensions
    {
        internal static Point[] GetCorners(this Size size)
        {
            return new Point[]
            {
                new Point(0.0, 0.0),
                new Point(size.Width, 0.0),
                new Point(size.Width, size.Height),
                new Point(0.0, size.Height)
            };
        }
    }
}
