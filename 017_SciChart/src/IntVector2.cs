/*
 * Holds an integer 2D vector with component-wise operators, value equality, and helpers for
 * length, distance, angles, and dot and cross products. Normalizing and dividing work in double
 * and round each component back to int, so the results are coarse integer vectors. Angles are
 * radians in [0, 2π), and signed differences between them are in [-π, π]. Mutating methods change
 * the struct in place.
 */
using System;

internal struct IntVector2
{
    public int X;
    public int Y;

    public IntVector2(int x, int y)
    {
        this.X = x;
        this.Y = y;
    }

    public override string ToString()
    {
        return string.Format(ResourceStore.GetString(21244), this.X, this.Y);
    }

    public void SetCoordinates(int x, int y)
    {
        this.X = x;
        this.Y = y;
    }

    /// <summary>
    /// Builds a new vector component by component. The vector-by-vector * and / are per-component,
    /// and / truncates toward zero as integer division does.
    /// </summary>
    public static IntVector2 operator +(IntVector2 A, IntVector2 B)
    {
        IntVector2 retval = new IntVector2();
        retval.X = A.X + B.X;
        retval.Y = A.Y + B.Y;
        return retval;
    }

    public static IntVector2 operator -(IntVector2 A, IntVector2 B)
    {
        IntVector2 retval = new IntVector2();
        retval.X = A.X - B.X;
        retval.Y = A.Y - B.Y;
        return retval;
    }

    public static IntVector2 operator *(IntVector2 A, IntVector2 B)
    {
        IntVector2 retval = new IntVector2();
        retval.X = A.X * B.X;
        retval.Y = A.Y * B.Y;
        return retval;
    }

    public static IntVector2 operator *(IntVector2 A, int B)
    {
        IntVector2 retval = new IntVector2();
        retval.X = A.X * B;
        retval.Y = A.Y * B;
        return retval;
    }


    public static IntVector2 operator *(int B, IntVector2 A)
    {
        IntVector2 retval = new IntVector2();
        retval.X = A.X * B;
        retval.Y = A.Y * B;
        return retval;
    }

    public static IntVector2 operator /(IntVector2 A, IntVector2 B)
    {
        IntVector2 retval = new IntVector2();
        retval.X = A.X / B.X;
        retval.Y = A.Y / B.Y;
        return retval;
    }

    public static IntVector2 operator /(IntVector2 A, int B)
    {
        IntVector2 retval = new IntVector2();
        retval.Y = A.Y / B;
        retval.X = A.X / B;
        return retval;
    }

    public static IntVector2 operator /(int B, IntVector2 A)
    {
        IntVector2 retval = new IntVector2();
        retval.X = A.X / B;
        retval.Y = A.Y / B;
        return retval;
    }

    public bool Equals(IntVector2 other)
    {
        int x1 = this.X;
        int x2 = other.X;
        if (x1 != x2)
            return false;

        if (this.Y != other.Y)
            return false;

        return true;
    }

    public override int GetHashCode()
    {
        // Multiplying X by 397 before the XOR keeps (1,2) and (2,1) apart: 399 versus 795. Because
        // of unchecked, the product wraps instead of throwing in a checked build.
        unchecked
        {
            return (this.X * 397) ^ this.Y;
        }
    }

    public static bool operator ==(IntVector2 a, IntVector2 b)
    {
        return a.Equals(b);
    }

    public static bool operator !=(IntVector2 a, IntVector2 b)
    {
        return a.Equals(b) == false;
    }

    /// <summary>
    /// Works on a copy, so this vector keeps its value. Like Normalize, it throws for a zero
    /// vector.
    /// </summary>
    public IntVector2 Normalized()
    {
        IntVector2 retval = this;
        retval.Normalize();
        return retval;
    }

    /// <summary>
    /// Rotates by a quarter turn: for example, (1, 0) becomes (0, -1) and (0, 1) becomes (1, 0).
    /// </summary>
    public IntVector2 Perpendicular()
    {
        return new IntVector2(this.Y, -this.X);
    }

    public IntVector2 NormalizedPerpendicular()
    {
        IntVector2 retval = this.Perpendicular();
        retval.Normalize();
        return retval;
    }

    public double Length()
    {
        return System.Math.Sqrt(this.X * this.X + this.Y * this.Y);
    }

    public double LengthSquared()
    {
        return this.Dot(this);
    }

    public static double Distance(IntVector2 a, IntVector2 b)
    {
        return System.Math.Sqrt(IntVector2.DistanceSquared(a, b));
    }

    public static double DistanceSquared(IntVector2 a, IntVector2 b)
    {
        return (a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y);
    }

    public double DistanceSquaredTo(IntVector2 other)
    {
        return (X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y);
    }

    /// <summary>
    /// Wraps by at most one turn, so inputs in [-2π, 4π) map into [0, 2π]; for example, -π/2
    /// becomes 3π/2. Anything farther out, such as -5π, is still negative after one shift and
    /// throws.
    /// </summary>
    public static double NormalizeAngle(double angle)
    {
        if (angle < 0.0)
        {
            angle = angle + Math.PI * 2;
        }

        if (angle >= Math.PI * 2)
        {
            angle = angle - Math.PI * 2;
        }

        if (angle < 0.0 || angle > Math.PI * 2)
        {
            throw new Exception(ResourceStore.GetString(21192));
        }
        return angle;
    }

    /// <summary>
    /// Both inputs must already lie in [0, 2π), or NormalizeAngle changes them and an exception is
    /// thrown. The raw difference is folded into [-π, π]: from 0.1 to 6.2 gives 6.1, which becomes
    /// about -0.18.
    /// </summary>
    public static double AngleDifference(double fromAngle, double toAngle)
    {
        double normalizedFrom = IntVector2.NormalizeAngle(fromAngle);
        if (fromAngle != normalizedFrom)
        {
            throw new Exception(ResourceStore.GetString(21158));
        }
        double normalizedTo = IntVector2.NormalizeAngle(toAngle);
        if (toAngle != normalizedTo)
        {
            throw new Exception(ResourceStore.GetString(21132));
        }
        double difference = toAngle - fromAngle;
        if (difference > Math.PI)
        {
            difference -= Math.PI * 2;
        }
        if (difference < -Math.PI)
        {
            difference += Math.PI * 2;
        }
        return difference;
    }

    /// <summary>
    /// Atan2 yields values in (-π, π], and normalizing lifts negative angles by 2π, so (0, -1)
    /// gives 3π/2.
    /// </summary>
    public double Angle()
    {
        return IntVector2.NormalizeAngle(System.Math.Atan2(this.Y, this.X));
    }

    public double AngleTo(IntVector2 other)
    {
        return IntVector2.AngleDifference(this.Angle(), other.Angle());
    }

    /// <summary>
    /// Scales to unit length, then rounds each component by adding 0.5 and truncating toward zero.
    /// For example, (3, 4) becomes (1, 1) and (-3, 4) becomes (0, 1).
    /// </summary>
    public void Normalize()
    {
        double length = this.Length();
        double inverseLength;
        if (length <= 0.0)
        {
            throw new Exception(ResourceStore.GetString(21104));
        }
        inverseLength = 1.0 / length;
        this.X = (int)(this.X * inverseLength + 0.5);
        this.Y = (int)(this.Y * inverseLength + 0.5);
    }

    public void Divide(double divisor)
    {
        if (divisor == 0.0)
        {
            throw new Exception(ResourceStore.GetString(21118));
        }

        if (divisor != 0.0)
        {
            double inverseDivisor = 1.0 / divisor;
            this.X = (int)(this.X * inverseDivisor + 0.5);
            this.Y = (int)(this.Y * inverseDivisor + 0.5);
        }
    }

    /// <summary>
    /// Unlike Normalize, a zero vector is left unchanged and 0 is returned instead of throwing.
    /// Otherwise, the length before scaling is returned.
    /// </summary>
    public double NormalizeGetLength()
    {
        double length = this.Length();
        double result;
        if (length <= 0.0)
        {
            result = 0.0;
        }
        else
        {
            double inverseLength = 1.0 / length;
            this.X = (int)(this.X * inverseLength + 0.5);
            this.Y = (int)(this.Y * inverseLength + 0.5);
            result = length;
        }
        return result;
    }

    public void SetZero()
    {
        this.X = 0;
        this.Y = 0;
    }

    public void Negate()
    {
        this.X = -this.X;
        this.Y = -this.Y;
    }

    public double Dot(IntVector2 other)
    {
        return this.X * other.X + this.Y * other.Y;
    }

    /// <summary>
    /// Gives the z-component of the 3D cross product, which is positive when other lies
    /// counterclockwise from this vector in y-up axes and zero when they are parallel.
    /// </summary>
    public double Cross(IntVector2 other)
    {
        return this.X * other.Y - this.Y * other.X;
    }
}
