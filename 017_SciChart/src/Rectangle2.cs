/*
 * Builds the outline of an axis-aligned rectangle once, in the constructor, as parallel x and y
 * arrays; ReadNext then hands the points out one per call, starting from SetCursor. The corners
 * are sorted, so swapped arguments give the same shape, and the radius is capped at half the
 * shorter side. After the last point, one call reports the close and every later call reports
 * None.
 */
using System;

/// <summary>
/// A closed rectangle path from (left, top) to (right, bottom); a radius above 0 rounds its corners
/// with quarter ellipses.
/// </summary>
internal sealed class Rectangle2 : Canvas2
{
    /// <summary>
    /// Each rounded corner is sampled at CornerSteps + 1 points with both ends included, so a
    /// rounded outline has 36 points.
    /// </summary>
    private const int CornerSteps = 8;

    private readonly double[] xs;
    private readonly double[] ys;
    private int index;

    public Rectangle2(double left, double top, double right, double bottom, double radius)
    {
        double x1 = Math.Min(left, right), x2 = Math.Max(left, right);
        double y1 = Math.Min(top, bottom), y2 = Math.Max(top, bottom);
        // The cap keeps opposite arcs from overlapping. For example, width 10, height 4 and radius
        // 5 give a radius of 2.
        radius = Math.Min(radius, Math.Min(x2 - x1, y2 - y1) / 2);
        if (radius <= 0)
        {
            xs = new[] { x1, x2, x2, x1 };
            ys = new[] { y1, y1, y2, y2 };
            return;
        }

        // Corner centres in drawing order, each swept over its own quarter turn.
        double[] cx = { x2 - radius, x2 - radius, x1 + radius, x1 + radius };
        double[] cy = { y1 + radius, y2 - radius, y2 - radius, y1 + radius };
        xs = new double[4 * (CornerSteps + 1)];
        ys = new double[xs.Length];
        for (int corner = 0, n = 0; corner < 4; corner++)
        {
            for (int i = 0; i <= CornerSteps; i++, n++)
            {
                // Corner 0 sweeps from -π/2 to 0, from (x2 - r, y1) to (x2, y1 + r). Each next
                // corner turns a further quarter, so the arcs join through the straight edges.
                double angle = (corner - 1 + (double)i / CornerSteps) * Math.PI / 2;
                xs[n] = cx[corner] + Math.Cos(angle) * radius;
                ys[n] = cy[corner] + Math.Sin(angle) * radius;
            }
        }
    }

    public void SetCursor(int value = 0)
    {
        // Rewinds to the first point so the same outline can be read again.
        index = 0;
    }

    public Iteration.ElementKind ReadNext(out double x, out double y)
    {
        x = y = 0;
        if (index < xs.Length)
        {
            x = xs[index];
            y = ys[index];
            // The first point is reported as Line and every later one as Arc, including the four
            // corners of a square rectangle.
            return index++ == 0 ? Iteration.ElementKind.Line : Iteration.ElementKind.Arc;
        }

        // The increment here moves index past the end, so the close is reported only once.
        if (index++ == xs.Length)
        {
            return Iteration.ElementKind.Closed | Iteration.ElementKind.Marked;
        }

        return Iteration.ElementKind.None;
    }
}
