/*
 * Helpers for polar geometry: the radius is half the smaller side of a size and is paired with a
 * 360 angle span, and a point's X is treated as an angle, wrapped into [0, 360) only when inHash
 * is true.
 */
using System;
using System.Windows;

internal static class PolarGeometry
{
    public static double GetRadius(Size size)
    {
        return HalfOfSmaller(size.Width, size.Height);
    }

    public static double HalfOfSmaller(double width, double height)
    {
        var squareSize = Math.Min(width, height) / 2;
        return squareSize;
    }

    public static double HorizontalDistance(ref Point leftPoint, ref Point rightPoint)
    {
        var xSize = Math.Abs(leftPoint.X - rightPoint.X);
        return xSize;
    }

    public static Size CreateRadialSize(Size availableSize)
    {
        var maxAngleExtent = 360;
        // For a 400x300 size the radius is 150, which gives Size(360, 150).
        var squareSize = GetRadius(availableSize);
        var result = new Size(maxAngleExtent, squareSize);
        return result;
    }

    public static Point OffsetAngle(Point point, double angleToCoerce, bool inHash)
    {
        if (!inHash)
        {
            return point;
        }
        point.X += angleToCoerce;
        point = NormalizeAngle(point, inHash);
        return point;
    }

    public static Point NormalizeAngle(Point point, bool inHash)
    {
        if (!inHash)
        {
            return point;
        }
        // In C#, the remainder keeps the dividend's sign, so -30 stays -30 here and the next step
        // turns it into 330.
        var mod = point.X % 360;
        point.X = mod;
        if (point.X < 0)
        {
            point.X += 360;
        }
        return point;
    }
}
