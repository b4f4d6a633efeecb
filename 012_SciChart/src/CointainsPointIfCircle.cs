/*
 * Does hit-test and polar math around a centre (x, y). GetValue gives a point's distance from the
 * centre minus a radius, which is negative inside the circle. GetAngle turns a point into degrees
 * from the top, and GetCirclePoint maps an angle and radius back to a point.
 */
using System;
using System.Windows;

internal class CointainsPointIfCircle
{
    public static double GetValue(Point point, double x, double y, double radiusOuter)
    {
        point = ToZeroCoordinate(point, x, y);

        return Math.Sqrt(point.X * point.X + point.Y * point.Y) - radiusOuter;
    }

    private static Point ToZeroCoordinate(Point point, double x, double y)
    {
        return new Point(point.X - x, point.Y - y);
    }

    public static double GetAngle(Point point, double x, double y, double rotationDegrees)
    {
        point = ToZeroCoordinate(point, x, y);

        // Atan2 measures from the positive x axis, and adding 90 moves zero to straight up. For
        // example, a point directly above the centre gives -90 + 90 = 0.
        var angle = Math.Atan2(point.Y, point.X) * 180d / Math.PI + 90d + rotationDegrees;

        return angle + (angle < 0d ? 360 : 0); // shift negative angles (in degrees) by a full turn
    }

    public static Point GetCirclePoint(double angle, double radius, double x, double y)
    {
        // Convert from degrees to radian
        var radianAngle = (0.017453292519943295) * (angle - 90d);
        var cosResult = radius * Math.Cos(radianAngle);
        var sinResult = radius * Math.Sin(radianAngle);

        return new Point(cosResult + x, sinResult + y);
    }
}
