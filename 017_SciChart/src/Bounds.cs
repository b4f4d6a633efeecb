/// <summary>
/// Axis-aligned rectangle stored as minimum and maximum X and Y values, with members that mutate it
/// in place: growing it to take in points or other bounds, clipping it to another bounds, and
/// moving or padding its edges. Because it is a mutable struct, methods called on a copy change
/// only that copy. Normalize is the exception among the mutators, since it also returns the
/// adjusted value. Start from Empty and call ExtendToPoint or ExtendMax to build a box that
/// encloses a set of points or boxes.
/// </summary>
internal struct Bounds
{
    /// <summary>
    /// Mins start at the largest double and maxes at the most negative one, so the first
    /// ExtendToPoint(3, 5) sets all four edges to the point, giving (3, 5, 3, 5). IsValid is false
    /// until then.
    /// </summary>
    public static readonly Bounds Empty = new Bounds(
        double.MaxValue, double.MaxValue, double.MinValue, double.MinValue
    );

    public double MinX;

    public double MinY;

    public double MaxX;

    public double MaxY;

    public Bounds(double minX, double minY, double maxX, double maxY)
    {
        MinX = minX;
        MinY = minY;
        MaxX = maxX;
        MaxY = maxY;
    }

    /// <summary>
    /// Left/Top map to the minimums and Right/Bottom to the maximums, so Y is treated as growing
    /// downward from Top.
    /// </summary>
    public Bounds(BoundingRect rect)
    {
        MinX = rect.Left;
        MinY = rect.Top;
        MaxX = rect.Right;
        MaxY = rect.Bottom;
    }

    public void Set(double minX, double minY, double maxX, double maxY)
    {
        SetAll(minX, minY, maxX, maxY);
    }

    /// <summary>
    /// Compares exact doubles, so NaN edges make two Bounds unequal even to themselves.
    /// </summary>
    public static bool operator ==(Bounds a, Bounds b)
    {
        return a.MinX == b.MinX && a.MinY == b.MinY && a.MaxX == b.MaxX && a.MaxY == b.MaxY;
    }

    public static bool operator !=(Bounds a, Bounds b)
    {
        return a.MinX != b.MinX || a.MaxX != b.MaxX || a.MinY != b.MinY || a.MaxY != b.MaxY;
    }

    /// <summary>
    /// Built from the same four fields that == compares, so values that are equal give equal
    /// hashes.
    /// </summary>
    public override int GetHashCode()
    {
        return new Quadruple<double, double, double, double>(MinX, MaxX, MinY, MaxY).GetHashCode();
    }

    public override bool Equals(object obj)
    {
        return obj is Bounds && this == (Bounds)obj;
    }

    public void SetAll(double minX, double minY, double maxX, double maxY)
    {
        MinX = minX;
        MinY = minY;
        MaxX = maxX;
        MaxY = maxY;
    }

    public double Width
    {
        get { return MaxX - MinX; }
    }

    public double Height
    {
        get { return MaxY - MinY; }
    }

    /// <summary>
    /// Swaps each reversed axis on its own, so (5, 0, 1, 2) becomes (1, 0, 5, 2).
    /// </summary>
    public Bounds Normalize()
    {
        double swap;
        if (MinX > MaxX)
        {
            swap = MinX;
            MinX = MaxX;
            MaxX = swap;
        }

        if (MinY > MaxY)
        {
            swap = MinY;
            MinY = MaxY;
            MaxY = swap;
        }

        return this;
    }

    /// <summary>
    /// Despite growing nothing, each edge is pulled inward to other's edge. This leaves the
    /// overlap, e.g. (0,0,10,10) with (5,5,20,20) gives (5,5,10,10).
    /// </summary>
    public bool Union(Bounds other)
    {
        if (MaxX > other.MaxX)
        {
            MaxX = other.MaxX;
        }

        if (MaxY > other.MaxY)
        {
            MaxY = other.MaxY;
        }

        if (MinX < other.MinX)
        {
            MinX = other.MinX;
        }

        if (MinY < other.MinY)
        {
            MinY = other.MinY;
        }

        // Uses <=, so overlap that only touches, with zero width or height, still counts as true
        // here, unlike IntersectWith and Overlaps.
        return MinX <= MaxX && MinY <= MaxY;
    }

    public bool IsValid()
    {
        return MinX <= MaxX && MinY <= MaxY;
    }

    public bool ContainsPoint(double x, double y)
    {
        return x >= MinX && x <= MaxX && y >= MinY && y <= MaxY;
    }

    /// <summary>
    /// Edges that only touch count as intersecting, and nothing is modified.
    /// </summary>
    public bool Intersects(Bounds other)
    {
        return other.MinX <= MaxX && other.MaxX >= MinX && other.MinY <= MaxY && other.MaxY >= MinY;
    }

    public bool ContainsVector(Vector2 vector)
    {
        return ContainsPoint(vector.X, vector.Y);
    }

    /// <summary>
    /// Overwrites this with the overlap of the two arguments. Its own prior value is ignored.
    /// </summary>
    public bool IntersectWith(Bounds first, Bounds second)
    {
        MinX = first.MinX;
        MinY = first.MinY;
        MaxX = first.MaxX;
        MaxY = first.MaxY;

        if (MinX < second.MinX)
        {
            MinX = second.MinX;
        }

        if (MinY < second.MinY)
        {
            MinY = second.MinY;
        }

        if (MaxX > second.MaxX)
        {
            MaxX = second.MaxX;
        }

        if (MaxY > second.MaxY)
        {
            MaxY = second.MaxY;
        }

        // Strict <, so a zero-area overlap returns false even though the fields still hold it.
        return MinX < MaxX && MinY < MaxY;
    }

    /// <summary>
    /// Clips this in place to other's edges, so on a false result this is left with reversed or
    /// zero-size edges.
    /// </summary>
    public bool Overlaps(Bounds other)
    {
        if (MinX < other.MinX)
        {
            MinX = other.MinX;
        }

        if (MinY < other.MinY)
        {
            MinY = other.MinY;
        }

        if (MaxX > other.MaxX)
        {
            MaxX = other.MaxX;
        }

        if (MaxY > other.MaxY)
        {
            MaxY = other.MaxY;
        }

        return MinX < MaxX && MinY < MaxY;
    }

    /// <summary>
    /// Overwrites this with the smallest box enclosing both arguments. Its own prior value is
    /// ignored.
    /// </summary>
    public void UnionInto(Bounds first, Bounds second)
    {
        MinX = first.MinX;
        MinY = first.MinY;
        MaxX = first.MaxX;
        MaxY = first.MaxY;

        if (MaxX < second.MaxX)
        {
            MaxX = second.MaxX;
        }

        if (MaxY < second.MaxY)
        {
            MaxY = second.MaxY;
        }

        if (MinX > second.MinX)
        {
            MinX = second.MinX;
        }

        if (MinY > second.MinY)
        {
            MinY = second.MinY;
        }
    }

    /// <summary>
    /// Grows this in place to enclose other; from Empty the result equals other.
    /// </summary>
    public void ExtendMax(Bounds other)
    {
        if (MaxX < other.MaxX)
        {
            MaxX = other.MaxX;
        }

        if (MaxY < other.MaxY)
        {
            MaxY = other.MaxY;
        }

        if (MinX > other.MinX)
        {
            MinX = other.MinX;
        }

        if (MinY > other.MinY)
        {
            MinY = other.MinY;
        }
    }

    public void ExtendToPoint(double x, double y)
    {
        if (MaxX < x)
        {
            MaxX = x;
        }

        if (MaxY < y)
        {
            MaxY = y;
        }

        if (MinX > x)
        {
            MinX = x;
        }

        if (MinY > y)
        {
            MinY = y;
        }
    }

    public void Inflate(double amount)
    {
        MinX -= amount;
        MinY -= amount;
        MaxX += amount;
        MaxY += amount;
    }

    public void TranslateBy(Vector2 vector)
    {
        Translate(vector.X, vector.Y);
    }

    public void Translate(double dx, double dy)
    {
        MinX += dx;
        MinY += dy;
        MaxX += dx;
        MaxY += dy;
    }

    /// <summary>
    /// Scales every edge about the origin, so a negative factor swaps min and max and calls for
    /// Normalize.
    /// </summary>
    public static Bounds operator *(Bounds a, double b)
    {
        return new Bounds(a.MinX * b, a.MinY * b, a.MaxX * b, a.MaxY * b);
    }

    public static Bounds operator *(double b, Bounds a)
    {
        return new Bounds(a.MinX * b, a.MinY * b, a.MaxX * b, a.MaxY * b);
    }

    public double HalfWidth
    {
        get { return (MaxX - MinX) / 2d; }
    }

    /// <summary>
    /// Each side moves outward by its own padding value; negative padding shrinks that side.
    /// </summary>
    public void Expand(Padding padding)
    {
        MinX -= padding.Left;
        MaxX += padding.Right;
        MinY -= padding.Top;
        MaxY += padding.Bottom;
    }
}
