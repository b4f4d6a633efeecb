/*
 * Converts between screen points and polar coordinates around a fixed center, which is either
 * given directly or taken as the middle of a width by height area. PointAtAngle turns an angle in
 * degrees and a radius into a point, and ToPolar returns a Point whose X holds the angle in
 * degrees and whose Y holds the radius.
 */
using System;
using System.Windows;

internal class CircularGeometry
{
    private const double DegreesToRadians = 0.017453292519943295;

    private readonly Point _center;

    public CircularGeometry(Point center)
    {
        _center = center;
    }

    public CircularGeometry(double width, double height)
    {
        _center = new Point(width / 2d, height / 2d);
    }

    public Point Center
    {
        get { return _center; }
    }

    public Point PointAtAngle(double angle, double radius)
    {
        angle = angle * DegreesToRadians;

        var x = Center.X + radius * Math.Cos(angle);
        var y = Center.Y + radius * Math.Sin(angle);
        return new Point(x, y);
    }

    public Point ToPolar(double x, double y)
    {
        if (x.Equals(Center.X) && y.Equals(Center.Y))
        {
            return new Point(0d, 0d);
        }

        x = x - Center.X;
        y = y - Center.Y;

        var radius = Math.Sqrt(x * x + y * y);
        // Atan only spans -90 to 90 degrees, so points left of center add 180 and points
        // below-right add 360, giving 0 to 360: offset (-1, 1) gives -45 + 180 = 135, and (1, -1)
        // gives -45 + 360 = 315.
        var angle = Math.Atan(y / x) / DegreesToRadians;

        if (x < 0d)
        {
            angle += 180d;
        }
        else if (y < 0d)
        {
            angle += 360d;
        }

        return new Point(angle, radius);
    }
}
