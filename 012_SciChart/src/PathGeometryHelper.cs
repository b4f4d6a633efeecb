/*
 * Provides drawing helpers that build points with an optional X/Y swap, widen two bounds lying
 * less than one unit apart, and stream a point sequence into a path context.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Drawing.Common;

internal static class PathGeometryHelper
{
    public static Point CreatePointFromFloats(float xCoord, float yCoord, bool flipCoordinates)
    {
        return flipCoordinates ? new Point(yCoord, xCoord) :
                                 new Point(xCoord, yCoord);
    }

    public static Point CreatePointFromDoubles(double xCoord, double yCoord, bool flipCoordinates)
    {
        if (flipCoordinates)
        {
            return new Point(yCoord, xCoord);
        }
        else
        {
            return new Point(xCoord, yCoord);
        }
    }

    public static Point SwapPointXY(Point p, bool flipCoordinates)
    {
        if (flipCoordinates == false)
            return p;

        var tmp = p.X;
        p.X = p.Y;
        p.Y = tmp;

        return p;
    }

    /// <summary>
    /// Keeps the bounds at least one unit apart, e.g. (5, 5.3) gives 6 and (0.5, 0.2) gives
    /// max(-0.5, 0) = 0, so a downward result never drops below zero.
    /// </summary>
    public static double GetPaddedBound(double v1, double v2)
    {
        var diff = Math.Abs(v2 - v1);

        if (diff >= 1d)
            return v2;

        if (v2 >= v1)
            return v1 + 1d;

        return Math.Max(v1 - 1d, 0d);
    }

    public static void DrawPointsPath(this IEnumerable<Point> pts, IPathContextFactory pcf, IPathColor color)
    {
        var iterator = pts.GetEnumerator();
        // An empty sequence returns before any path context is begun, so nothing is drawn.
        if (!iterator.MoveNext())
            return;

        var first = iterator.Current;

        // The first point opens the context and each later point extends it, and the using block
        // disposes the context once the points run out.
        using (var pdc = pcf.Begin(color, first.X, first.Y))
            while (iterator.MoveNext())
                pdc.MoveTo(iterator.Current.X, iterator.Current.Y);
    }
}
