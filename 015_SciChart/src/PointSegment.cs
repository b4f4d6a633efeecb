/*
 * Holds two fixed end points and gives the straight-line distance between them; LengthSquared
 * skips the square root and orders segments the same way as Length.
 */
using System;
using System.Windows;

internal class PointSegment
{
    public readonly Point StartPoint;

    public readonly Point EndPoint;

    public PointSegment(Point startPoint, Point endPoint)
    {
        StartPoint = startPoint;
        EndPoint = endPoint;
    }

    public double Length()
    {
        return Math.Sqrt(LengthSquared());
    }

    public double LengthSquared()
    {
        return ((StartPoint.X - EndPoint.X) * (StartPoint.X - EndPoint.X))
               + ((StartPoint.Y - EndPoint.Y) * (StartPoint.Y - EndPoint.Y));
    }
}
