/// <summary>
/// Helpers that read an ElementKind value, which packs a shape code in the low four bits and side
/// and mark flags in the next bits, plus a routine that shortens a PolygonRing. The Is/Has methods
/// compare either the whole value or a masked part. Extract and Strip methods return masked
/// portions for callers to recombine. TrimPath walks vertices back from the end, drops whole
/// segments up to the requested length, and then interpolates the final vertex before simplifying
/// the ring.
/// </summary>
internal static class Iteration
{
    public static bool IsStandardKind(ElementKind kind)
    {
        // True for codes 1 through 14, so Line, Arc, Start and End pass, while None and any value
        // with all four low bits set fail.
        return kind >= ElementKind.Line && kind < ElementKind.Closed;
    }

    public static bool IsExtendedKind(ElementKind kind)
    {
        return kind >= ElementKind.Arc && kind < ElementKind.Closed;
    }

    public static bool IsNone(ElementKind kind)
    {
        return kind == ElementKind.None;
    }

    public static bool IsLine(ElementKind kind)
    {
        return kind == ElementKind.Line;
    }

    public static bool IsArc(ElementKind kind)
    {
        return kind == ElementKind.Arc;
    }

    public static bool IsEdge(ElementKind kind)
    {
        // Start is 3, which equals Line | Arc as bits, so these codes must be compared whole and
        // never tested as flags.
        return kind == ElementKind.Start || kind == ElementKind.End;
    }

    public static bool IsStart(ElementKind kind)
    {
        return kind == ElementKind.Start;
    }

    public static bool IsEnd(ElementKind kind)
    {
        return kind == ElementKind.End;
    }

    public static bool IsClosed(ElementKind kind)
    {
        // Closed fills the whole low nibble, so Closed | Upper (31) is closed, but Start | End (7)
        // is not.
        return (kind & ElementKind.Closed) == ElementKind.Closed;
    }

    public static bool IsClosedMarked(ElementKind kind)
    {
        // Clears both side flags and then requires exactly Closed plus Marked (79). Any other high
        // bit, such as 128, makes it false.
        return (kind & ~(ElementKind.Upper | ElementKind.Lower)) == (ElementKind.Closed | ElementKind.Marked);
    }

    public static bool IsClosedShape(ElementKind kind)
    {
        return IsNone(kind) || IsLine(kind) || IsClosed(kind);
    }

    public static bool HasUpper(ElementKind kind)
    {
        return (kind & ElementKind.Upper) != 0;
    }

    public static bool HasLower(ElementKind kind)
    {
        return (kind & ElementKind.Lower) != 0;
    }

    public static bool HasUpperOrLower(ElementKind kind)
    {
        return (kind & (ElementKind.Upper | ElementKind.Lower)) != 0;
    }

    public static bool IsMarked(ElementKind kind)
    {
        return (kind & ElementKind.Marked) != 0;
    }

    public static ElementKind ExtractMark(ElementKind kind)
    {
        return kind & ElementKind.Marked;
    }

    public static ElementKind StripMarkFlags(ElementKind kind)
    {
        return kind & ~(ElementKind.Upper | ElementKind.Lower);
    }

    public static ElementKind ExtractSides(ElementKind kind)
    {
        return kind & (ElementKind.Upper | ElementKind.Lower);
    }

    public static void TrimPathToLength(PolygonRing ring, double length)
    {
        TrimPath(ring, length, 0);
    }

    /// <summary>
    /// Returns at once for a non-positive or NaN length or a ring with at most one vertex. A
    /// nonzero flags value makes the final Simplify call receive true.
    /// </summary>
    public static void TrimPath(PolygonRing ring, double length, int flags)
    {
        if (!(length > 0d) || ring.GetCount() <= 1)
        {
            return;
        }

        // Stops before index 0 so the first vertex is never considered. Each vertex whose Distance
        // fits inside the remaining length is popped, and its distance is subtracted from the
        // remainder.
        for (int index = ring.GetCount() - 2; index != 0; index--)
        {
            double distance = ring[index].Distance;
            if (distance > length)
            {
                break;
            }

            ring.Pop();
            length -= distance;
        }

        // Too few vertices remain to form a segment, so the ring is emptied rather than left with
        // one point.
        if (ring.GetCount() < 2)
        {
            ring.Clear();
            return;
        }

        int last = ring.GetCount() - 1;
        Vertex2 previous = ring[last - 1];
        Vertex2 current = ring[last];
        // Fraction of the previous segment that is kept. For example, Distance 10 with 4 still to
        // remove gives 0.6, placing the new end 60% of the way from previous.
        double ratio = (previous.Distance - length) / previous.Distance;
        double x = previous.X + (current.X - previous.X) * ratio;
        double y = previous.Y + (current.Y - previous.Y) * ratio;
        current.X = x;
        current.Y = y;

        // Drops the end vertex when interpolation leaves it coinciding with previous, which avoids
        // a zero-length final segment.
        if (!previous.IsDistinctFrom(current))
        {
            ring.Pop();
        }

        ring.Simplify(flags != 0);
    }

    /// <summary>
    /// The low nibble holds a shape code (ClosedMask 15), and GroupMask 240 covers the Upper (16),
    /// Lower (32) and Marked (64) flag bits. Unset and None are both 0, and Closed shares its value
    /// with ClosedMask.
    /// </summary>
    [System.Flags]
    public enum ElementKind
    {
        None = 0,

        Line = 1,

        Arc = 2,

        Start = 3,

        End = 4,

        Closed = 15,

        ClosedMask = 15,

        Unset = 0,

        Upper = 16,

        Lower = 32,

        Marked = 64,

        GroupMask = 240,
    }
}
