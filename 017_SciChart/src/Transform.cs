/*
 * Turns a source path into closed outline polygons and replays them as a path of its own.
 * SetCursor must run before ReadNext: it rewinds the source, reads it to its end, splits it into
 * sub-paths and builds every outline at once, and ReadNext then walks the stored outlines. Side
 * offsets a sub-path by the half width, using Normal for each segment's perpendicular.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The outline of a path stroked with a pen of the given width, as closed polygons to fill. Open
/// paths get flat ends; corners are mitred up to four times the half width, and bevelled beyond
/// that. A closed path gives an outer and an inner ring.
/// </summary>
internal sealed class Transform : Canvas2
{
    private const double MiterLimit = 4.0;

    private readonly Canvas2 source;
    private readonly double halfWidth;
    /// <summary>
    /// Built by SetCursor; outline and point are ReadNext's position in them.
    /// </summary>
    private readonly List<List<Vector2>> outlines = new List<List<Vector2>>();
    private int outline;
    private int point;

    public Transform(Canvas2 source, double width)
    {
        this.source = source;
        halfWidth = width / 2;
    }

    public void SetCursor(int value = 0)
    {
        outlines.Clear();
        outline = 0;
        point = 0;
        source.SetCursor(value);

        List<Vector2> path = new List<Vector2>();
        double x;
        double y;
        Iteration.ElementKind kind;
        while (!Iteration.IsNone(kind = source.ReadNext(out x, out y)))
        {
            // The current sub-path ends as open before any point of this element is added, so that
            // point starts the next sub-path.
            if (Iteration.IsLine(kind))
            {
                AddOutlines(path, false);
                path = new List<Vector2>();
            }

            if (Iteration.IsStandardKind(kind))
            {
                Vector2 next = new Vector2(x, y);
                // Dropping consecutive repeats keeps the length of every segment, which Normal
                // divides by, above zero.
                if (path.Count == 0 || path[path.Count - 1] != next)
                {
                    path.Add(next);
                }
            }
            else if (Iteration.IsClosed(kind))
            {
                // Only a marked closing element makes a closed outline; an unmarked one ends the
                // sub-path as open.
                AddOutlines(path, Iteration.IsMarked(kind));
                path = new List<Vector2>();
            }
        }

        AddOutlines(path, false);
    }

    public Iteration.ElementKind ReadNext(out double x, out double y)
    {
        x = y = 0;
        while (outline < outlines.Count)
        {
            List<Vector2> points = outlines[outline];
            if (point < points.Count)
            {
                x = points[point].X;
                y = points[point].Y;
                // The first point of an outline starts a figure, the rest continue it, and a
                // closing element follows the last.
                return point++ == 0 ? Iteration.ElementKind.Line : Iteration.ElementKind.Arc;
            }

            outline++;
            point = 0;
            return Iteration.ElementKind.Closed | Iteration.ElementKind.Marked;
        }

        return Iteration.ElementKind.None;
    }

    private void AddOutlines(List<Vector2> path, bool closed)
    {
        if (closed && path.Count > 2 && path[0] == path[path.Count - 1])
        {
            path.RemoveAt(path.Count - 1);
        }

        if (path.Count < 2 || halfWidth <= 0)
        {
            return;
        }

        // A closed path with only two points is stroked as an open line.
        if (closed && path.Count > 2)
        {
            outlines.Add(Side(path, true, 1));
            List<Vector2> inner = Side(path, true, -1);
            inner.Reverse();
            outlines.Add(inner);
            return;
        }

        // Going out along one side and back along the other joins the ends with straight edges,
        // which are the flat caps.
        List<Vector2> ring = Side(path, false, 1);
        List<Vector2> back = Side(path, false, -1);
        back.Reverse();
        ring.AddRange(back);
        outlines.Add(ring);
    }

    /// <summary>
    /// The points of one side of the stroke, offset by the half width along the normal on the
    /// given side.
    /// </summary>
    private List<Vector2> Side(List<Vector2> path, bool closed, int side)
    {
        List<Vector2> result = new List<Vector2>();
        int count = path.Count;
        for (int i = 0; i < count; i++)
        {
            bool hasPrevious = closed || i > 0;
            bool hasNext = closed || i < count - 1;
            Vector2 current = path[i];
            Vector2 normalIn = hasPrevious ? Normal(path[(i + count - 1) % count], current, side) : default(Vector2);
            Vector2 normalOut = hasNext ? Normal(current, path[(i + 1) % count], side) : default(Vector2);
            if (!hasPrevious)
            {
                result.Add(current + normalOut * halfWidth);
                continue;
            }

            if (!hasNext)
            {
                result.Add(current + normalIn * halfWidth);
                continue;
            }

            double dot = normalIn.X * normalOut.X + normalIn.Y * normalOut.Y;
            if (dot > 1 - 1e-9)
            {
                result.Add(current + normalIn * halfWidth);
            }
            else if (1 + dot > 1e-9 && Math.Sqrt(2 / (1 + dot)) <= MiterLimit)
            {
                // The miter point lies halfWidth*sqrt(2/(1+dot)) from the corner; at a right angle
                // dot is 0, giving 1.414 half widths. The 1+dot test avoids dividing by zero when
                // the path reverses.
                result.Add(current + (normalIn + normalOut) * (halfWidth / (1 + dot)));
            }
            else
            {
                // Bevel, used when the miter would pass the limit, i.e. when dot is below -0.875.
                result.Add(current + normalIn * halfWidth);
                result.Add(current + normalOut * halfWidth);
            }
        }

        return result;
    }

    private static Vector2 Normal(Vector2 from, Vector2 to, int side)
    {
        Vector2 direction = to - from;
        double length = direction.Length;
        // Side 1 rotates the unit direction a quarter turn to (-dy, dx); side -1 gives the
        // opposite.
        return new Vector2(-direction.Y / length * side, direction.X / length * side);
    }
}
