/*
 * Holds a 2D point or offset in doubles, with component-wise arithmetic, a Euclidean length, and
 * equality that compares both components exactly.
 */
using System;

/// <summary>
/// A point or offset with double components. Equality compares both components exactly.
/// </summary>
internal struct Vector2 : IEquatable<Vector2>
{
    public static readonly Vector2 Zero = new Vector2(0.0, 0.0);

    public double X;

    public double Y;

    public Vector2(double x, double y)
    {
        X = x;
        Y = y;
    }

    /// <summary>
    /// E.g. (3, 4) has length 5.
    /// </summary>
    public double Length
    {
        get { return Math.Sqrt(X * X + Y * Y); }
    }

    public static Vector2 operator +(Vector2 a, Vector2 b)
    {
        return new Vector2(a.X + b.X, a.Y + b.Y);
    }

    public static Vector2 operator -(Vector2 a, Vector2 b)
    {
        return new Vector2(a.X - b.X, a.Y - b.Y);
    }

    public static Vector2 operator *(Vector2 a, double scale)
    {
        return new Vector2(a.X * scale, a.Y * scale);
    }

    /// <summary>
    /// Dividing by zero follows double rules and gives infinities or NaN rather than throwing.
    /// </summary>
    public static Vector2 operator /(Vector2 a, double divisor)
    {
        return new Vector2(a.X / divisor, a.Y / divisor);
    }

    public static bool operator ==(Vector2 a, Vector2 b)
    {
        return a.Equals(b);
    }

    public static bool operator !=(Vector2 a, Vector2 b)
    {
        return !a.Equals(b);
    }

    public bool Equals(Vector2 other)
    {
        // The comparison uses ==, so a vector with a NaN component equals nothing, not even
        // itself.
        return X == other.X && Y == other.Y;
    }

    public override bool Equals(object obj)
    {
        return obj is Vector2 && Equals((Vector2)obj);
    }

    public override int GetHashCode()
    {
        // Scaling Y's hash by 397 makes swapped components, such as (1, 2) and (2, 1), usually
        // hash differently.
        return X.GetHashCode() ^ (Y.GetHashCode() * 397);
    }
}
