/*
 * Holds an integer rectangle as four mutable edges, with operations that shrink, grow, shift or
 * clamp it against other rectangles. Width and Height are plain differences, so they turn negative
 * when edges are reversed, and Normalize reorders them. Several instance methods overwrite this
 * rectangle from their arguments and return a bool saying whether the result still has area. The
 * static helpers work either on local copies or on ref parameters. Because it is a struct, the
 * in-place methods change only the variable they are called on.
 */
using System;

/// <summary>
/// Represents integer bounds rectangle
/// </summary>
internal struct BoundingRect
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;

    public BoundingRect(int left, int top, int right, int bottom)
    {
        this.Left = left;
        this.Top = top;
        this.Right = right;
        this.Bottom = bottom;
    }

    public void Reset(int left, int top, int right, int bottom)
    {
        this.Left = left;
        Top = top;
        Right = right;
        Bottom = bottom;
    }

    public void SetBounds(int left, int top, int right, int bottom)
    {
        Left = left;
        Top = top;
        Right = right;
        Bottom = bottom;
    }

    public int Width
    {
        // Right minus Left with no reordering, so Left 10 and Right 4 give -6.
        get { return Right - Left; }
    }

    public int Height
    {
        get { return Bottom - Top; }
    }

    /// <summary>
    /// Swaps each reversed pair in place and returns a copy, so the variable and the return value
    /// both hold ordered edges; e.g. (8,2,3,5) becomes (3,2,8,5).
    /// </summary>
    public BoundingRect Normalize()
    {
        int temp;
        if (Left > Right)
        {
            temp = Left;
            Left = Right;
            Right = temp;
        }

        if (Top > Bottom)
        {
            temp = Top;
            Top = Bottom;
            Bottom = temp;
        }

        return this;
    }

    public bool UnionWith(BoundingRect other)
    {
        // Pulls each edge inward to the other rectangle's edge, so this ends as the overlap of the
        // two.
        if (Right > other.Right) Right = other.Right;
        if (Bottom > other.Bottom) Bottom = other.Bottom;
        if (Left < other.Left) Left = other.Left;
        if (Top < other.Top) Top = other.Top;

        // The check is non-strict, so a zero-width or zero-height overlap still returns true.
        return Left <= Right && Top <= Bottom;
    }

    public bool IsValid()
    {
        return Left <= Right && Top <= Bottom;
    }

    public bool ContainsPoint(int x, int y)
    {
        // Edges are inclusive, so a point lying exactly on Right or Bottom counts as inside.
        return x >= Left && x <= Right && y >= Top && y <= Bottom;
    }

    public bool TryIntersectWith(BoundingRect first, BoundingRect second)
    {
        // Overwrites this with the overlap of first and second; e.g. (0,0,10,10) and (5,5,20,20)
        // give (5,5,10,10) and true.
        Left = first.Left;
        Top = first.Top;
        Right = first.Right;
        Bottom = first.Bottom;
        if (Left < second.Left) Left = second.Left;
        if (Top < second.Top) Top = second.Top;
        if (Right > second.Right) Right = second.Right;

        if (Bottom > second.Bottom)
            Bottom = second.Bottom;

        // A strict check, so rectangles that only touch along an edge return false.
        return Left < Right && Top < Bottom;
    }

    public bool TryMergeWith(BoundingRect other)
    {
        // Clips this in place like UnionWith, but the strict check below rejects results with zero
        // area.
        if (Left < other.Left) Left = other.Left;
        if (Top < other.Top) Top = other.Top;
        if (Right > other.Right) Right = other.Right;
        if (Bottom > other.Bottom) Bottom = other.Bottom;

        return Left < Right && Top < Bottom;
    }

    public static bool Intersects(BoundingRect first, BoundingRect second)
    {
        // The overlap is built in locals, so neither argument changes.
        int left = first.Left;
        int top = first.Top;
        int right = first.Right;
        int bottom = first.Bottom;

        if (left < second.Left)
            left = second.Left;

        if (top < second.Top)
            top = second.Top;

        if (right > second.Right)
            right = second.Right;

        if (bottom > second.Bottom)
            bottom = second.Bottom;

        return left < right && top < bottom;
    }

    public void AssignIntersection(BoundingRect first, BoundingRect second)
    {
        Left = first.Left;
        Top = first.Top;
        Right = first.Right;
        Bottom = first.Bottom;
        // Takes the outer edge on each side, so this ends as the smallest rectangle enclosing
        // both, with no validity check.
        if (Right < second.Right) Right = second.Right;

        if (Bottom < second.Bottom) Bottom = second.Bottom;

        if (Left > second.Left) Left = second.Left;

        if (Top > second.Top) Top = second.Top;
    }

    public void Inflate(int amount)
    {
        // A negative amount shrinks the rectangle and can reverse its edges.
        Left -= amount;
        Right += amount;
        Top -= amount;
        Bottom += amount;
    }

    public void Offset(int dx, int dy)
    {
        Left += dx;
        Right += dx;
        Top += dy;
        Bottom += dy;
    }

    public static bool TryResolveOverlap(BoundingRect bounds, ref BoundingRect source, ref BoundingRect target)
    {
        // Sides are handled in the order Bottom, Top, Left, Right, and the method returns false at
        // the first side whose check after the move holds. If it gets past all four sides, it
        // returns true. Before any edge moves, source must match target's height (or width for
        // Left and Right), otherwise an exception is thrown.
        if (target.Bottom < bounds.Bottom) // we want to move the border
        {
            if (source.Height != target.Height)
                throw new Exception(ResourceStore.GetString(24265));

            // Source moves by the same distance as target, keeping the two in step; e.g.
            // bounds.Bottom 50 and target.Bottom 40 add 10 to source.Bottom.
            source.Bottom += bounds.Bottom - target.Bottom;
            target.Bottom = bounds.Bottom;
            if (target.Bottom >= target.Top)
                return false;
        }

        if (target.Top > bounds.Top) // we want to move the border
        {
            if (source.Height != target.Height)
                throw new Exception(ResourceStore.GetString(24265));

            source.Top -= target.Top - bounds.Top;
            target.Top = bounds.Top;
            if (target.Top <= target.Bottom)
                return false;
        }

        // Same handling on the horizontal axis, with the size check against Width.
        if (target.Left < bounds.Left) // we want to move the border
        {
            if (source.Width != target.Width)
                throw new Exception(ResourceStore.GetString(24249));

            source.Left += bounds.Left - target.Left;
            target.Left = bounds.Left;
            if (target.Left >= target.Right)
                return false;
        }

        if (target.Right > bounds.Right)
        {
            if (source.Width != target.Width)
                throw new Exception(ResourceStore.GetString(24249));

            source.Right -= target.Right - bounds.Right;
            target.Right = bounds.Right;
            if (target.Right <= target.Left)
                return false;
        }

        return true;
    }

    public static bool TryClampTo(BoundingRect bounds, ref BoundingRect target)
    {
        // Moves the same edges as TryResolveOverlap but has no companion rectangle and no size
        // checks.
        if (target.Bottom < bounds.Bottom) // we want to move the border
        {
            target.Bottom = bounds.Bottom;
            if (target.Bottom >= target.Top)
                return false;
        }

        if (target.Top > bounds.Top)
        {
            target.Top = bounds.Top;
            if (target.Top <= target.Bottom)
                return false;
        }

        if (target.Left < bounds.Left)
        {
            target.Left = bounds.Left;
            if (target.Left >= target.Right)
                return false;
        }

        // Returns true early when Right already lies within bounds, so the final Right check is
        // skipped.
        if (target.Right <= bounds.Right)
        {
            return true;
        }

        target.Right = bounds.Right;
        if (target.Right <= target.Left)
            return false;

        return true;
    }
}
