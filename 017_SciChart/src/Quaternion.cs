/*
 * Implements a quaternion value type with a three-component vector part and a scalar part, used to
 * represent rotations. Static operations come in pairs, a by-value form and a ref/out form, and
 * the by-value Multiply, Inverse and Normalized delegate to their ref/out forms, as does the
 * quaternion product operator. Conversions build quaternions from an axis and angle or from Euler
 * angles and turn one back into an axis and angle, and Slerp interpolates between two rotations.
 * Equality compares the four components exactly, and the hash code is built from the same four.
 */
using System;
using System.Linq;
using System.Windows;

internal struct Quaternion : IEquatable<Quaternion>
{
    /// <summary>
    /// Identity has a zero vector part and scalar 1, the rotation that leaves every vector
    /// unchanged; FromAxisAngle and Slerp fall back to it, and the trackball compares against it.
    /// </summary>
    public static readonly Quaternion Identity = new Quaternion(0.0, 0.0, 0.0, 1.0);
    private Vector3 xyz;
    private double w;

    public Quaternion(Vector3 vector, double scalar)
    {
        xyz = vector;
        w = scalar;
    }

    public Quaternion(double x, double y, double z, double w)
        : this(new Vector3(x, y, z), w)
    {
    }

    public Vector3 Vector
    {
        get { return xyz; }
        set { xyz = value; }
    }

    public double X
    {
        get { return xyz.X; }
        // Assigning through the field mutates the stored vector; setting a member of the struct
        // copy returned by the Vector property would not compile.
        set { xyz.X = value; }
    }

    public double Y
    {
        get { return xyz.Y; }
        set { xyz.Y = value; }
    }

    public double Z
    {
        get { return xyz.Z; }
        set { xyz.Z = value; }
    }

    public double W
    {
        get { return w; }
        set { w = value; }
    }

    public void ToAngleAxis(out Vector3 axis, out double angle)
    {
        AngleAxis pair = this.ToAngleAxis();
        axis = pair.Axis;
        angle = pair.Angle;
    }

    /// <summary>
    /// A copy is normalized when W exceeds 1, so the stored value is untouched, while Acos below
    /// would give NaN for an argument above 1.
    /// </summary>
    public AngleAxis ToAngleAxis()
    {
        Quaternion quaternion = this;
        if (quaternion.W > 1.0)
            quaternion.Normalize();

        AngleAxis result = default(AngleAxis);
        float factor;
        // factor is the sine of the half angle, so the vector part divided by it is the unit axis.
        // Example: W = 0.7071 gives factor about 0.7071 and angle 2 * acos(0.7071), about pi/2.
        // Both values are narrowed to float here.
        factor = (float)Math.Sqrt(1.0 - (quaternion.W * quaternion.W));
        if (factor > 0.0001f)
        {
            result.Axis = quaternion.Vector / (double)factor;
            result.Angle = 2f * (float)Math.Acos(quaternion.W);
        }
        else
        {
            // With factor at or below 0.0001 the rotation is near zero and has no usable axis, so
            // the X axis is returned and Angle keeps its default of zero.
            result.Axis = Vector3.xAxis;
        }

        return result;
    }

    public double Length
    {
        get { return (double)Math.Sqrt((this.W * this.W) + this.Vector.LengthSquared); }
    }

    public double LengthSquared
    {
        get { return (this.W * this.W) + this.Vector.LengthSquared; }
    }

    public void Normalize()
    {
        // Scales all four components by the reciprocal of Length, e.g. (0,0,0,2) becomes
        // (0,0,0,1).
        double scale = 1.0 / this.Length;
        this.Vector *= scale;
        this.W *= scale;
    }

    public void Conjugate()
    {
        // Negates only the vector part in place; for a unit quaternion this gives the inverse
        // rotation.
        this.Vector = -this.Vector;
    }

    public static Quaternion Add(Quaternion left, Quaternion right)
    {
        return new Quaternion(left.Vector + right.Vector, left.W + right.W);
    }

    public static void Add(ref Quaternion left, ref Quaternion right, out Quaternion result)
    {
        result = new Quaternion(left.Vector + right.Vector, left.W + right.W);
    }

    public static Quaternion Subtract(Quaternion left, Quaternion right)
    {
        return new Quaternion(left.Vector - right.Vector, left.W - right.W);
    }

    public static void Subtract(ref Quaternion left, ref Quaternion right, out Quaternion result)
    {
        result = new Quaternion(left.Vector - right.Vector, left.W - right.W);
    }

    [Obsolete("Use Multiply instead.")]
    public static Quaternion LegacyMultiply(Quaternion left, Quaternion right)
    {
        // Computes the same product as Multiply.
        return new Quaternion(
            right.W * left.Vector + left.W * right.Vector + Vector3.Cross(left.Vector, right.Vector),
            left.W * right.W - Vector3.Dot(left.Vector, right.Vector));
    }

    [Obsolete("Use Multiply instead.")]
    public static void LegacyMultiply(ref Quaternion left, ref Quaternion right, out Quaternion result)
    {
        result = new Quaternion(
            right.W * left.Vector + left.W * right.Vector + Vector3.Cross(left.Vector, right.Vector),
            left.W * right.W - Vector3.Dot(left.Vector, right.Vector));
    }

    public static Quaternion Multiply(Quaternion left, Quaternion right)
    {
        Quaternion result;
        Multiply(ref left, ref right, out result);
        return result;
    }

    public static void Multiply(ref Quaternion left, ref Quaternion right, out Quaternion result)
    {
        // Hamilton product: the vector part is right.W*left.v + left.W*right.v + left.v x right.v
        // and the scalar is left.W*right.W minus the dot of the vectors. The cross term makes it
        // order-dependent, so left*right generally differs from right*left.
        result = new Quaternion(
            right.W * left.Vector + left.W * right.Vector + Vector3.Cross(left.Vector, right.Vector),
            left.W * right.W - Vector3.Dot(left.Vector, right.Vector));
    }

    public static void Scale(ref Quaternion quaternion, double scale, out Quaternion result)
    {
        result = new Quaternion(quaternion.X * scale, quaternion.Y * scale, quaternion.Z * scale, quaternion.W * scale);
    }

    public static Quaternion Scale(Quaternion quaternion, double scale)
    {
        return new Quaternion(quaternion.X * scale, quaternion.Y * scale, quaternion.Z * scale, quaternion.W * scale);
    }

    public static Quaternion Conjugated(Quaternion quaternion)
    {
        return new Quaternion(-quaternion.Vector, quaternion.W);
    }

    public static void Conjugated(ref Quaternion quaternion, out Quaternion result)
    {
        result = new Quaternion(-quaternion.Vector, quaternion.W);
    }

    public static Quaternion Inverse(Quaternion quaternion)
    {
        Quaternion result;
        Inverse(ref quaternion, out result);
        return result;
    }

    public static void Inverse(ref Quaternion quaternion, out Quaternion result)
    {
        // The inverse is the conjugate divided by the squared length, so non-unit inputs work too:
        // (0,0,0,2) has squared length 4 and becomes (0,0,0,0.5). A zero quaternion has no inverse
        // and is returned as is.
        double lengthSquared = quaternion.LengthSquared;
        if (lengthSquared != 0.0)
        {
            double length = 1.0 / lengthSquared;
            result = new Quaternion(quaternion.Vector * -length, quaternion.W * length);
        }
        else
        {
            result = quaternion;
        }
    }

    public static Quaternion Normalized(Quaternion quaternion)
    {
        Quaternion result;
        Normalized(ref quaternion, out result);
        return result;
    }

    public static void Normalized(ref Quaternion quaternion, out Quaternion result)
    {
        double scale = 1.0 / quaternion.Length;
        result = new Quaternion(quaternion.Vector * scale, quaternion.W * scale);
    }

    public static Quaternion FromEulerAngles(Vector3 euler)
    {
        Quaternion rotationX = Quaternion.FromAxisAngle(Vector3.xAxis, euler.X);
        Quaternion rotationY = Quaternion.FromAxisAngle(Vector3.yAxis, euler.Y);
        // The product is Z * Y * X, so the X rotation is the rightmost factor; another order gives
        // a different rotation.
        return Quaternion.FromAxisAngle(Vector3.zAxis, euler.Z) * rotationY * rotationX;
    }

    public static Quaternion FromAxisAngle(Vector3 axis, double angle)
    {
        // A zero axis cannot be normalized, so Identity is returned whatever the angle.
        if (axis.LengthSquared == 0.0)
            return Quaternion.Identity;

        Quaternion result = Quaternion.Identity;

        // The components use the half angle: angle pi gives sin 1 and cos 0, so the result is
        // (axis, 0). The axis is normalized first, so the final Normalized call only corrects
        // rounding.
        angle *= 0.5;
        axis.Normalize();
        result.Vector = axis * (double)Math.Sin(angle);
        result.W = (double)Math.Cos(angle);
        return Quaternion.Normalized(result);
    }

    public static Quaternion Slerp(Quaternion from, Quaternion to, double blend)
    {
        // Zero-length inputs short-circuit: a zero from returns to, a zero to returns from, and
        // both zero give Identity.
        if (from.LengthSquared == 0d)
        {
            if (to.LengthSquared == 0d)
            {
                return Quaternion.Identity;
            }

            return to;
        }
        else if (to.LengthSquared == 0d)
        {
            return from;
        }

        // This four-component dot product is the cosine of half the angle between the rotations
        // when both are unit length.
        double cosHalfAngle = from.W * to.W + Vector3.Dot(from.Vector, to.Vector);

        // At or beyond plus or minus 1 the inputs count as the same rotation and from is returned,
        // which also keeps Acos inside its domain.
        if (cosHalfAngle >= 1.0 || cosHalfAngle <= -1.0)
        {
            return from;
        }
        else if (cosHalfAngle < 0.0)
        {
            // q and -q are the same rotation; flipping to when the dot product is negative makes
            // the interpolation take the shorter arc.
            to.Vector = -to.Vector;
            to.W = -to.W;
            cosHalfAngle = -cosHalfAngle;
        }

        double blendA;
        double blendB;
        // From cosine 0.99 upward the weights are linear, since sinHalfAngle nears zero and
        // dividing by it loses precision. Otherwise the weights are spherical: for cosHalfAngle 0
        // and blend 0.5, halfAngle is pi/2, its sine is 1, and both weights are sin(pi/4), about
        // 0.707.
        if (cosHalfAngle < 0.99f)
        {
            double halfAngle = (double)Math.Acos(cosHalfAngle);
            double sinHalfAngle = (double)Math.Sin(halfAngle);
            double oneOverSinHalfAngle = 1.0 / sinHalfAngle;
            blendA = (double)Math.Sin(halfAngle * (1.0 - blend)) * oneOverSinHalfAngle;
            blendB = (double)Math.Sin(halfAngle * blend) * oneOverSinHalfAngle;
        }
        else
        {
            blendA = 1.0 - blend;
            blendB = blend;
        }

        Quaternion result = new Quaternion(blendA * from.Vector + blendB * to.Vector, blendA * from.W + blendB * to.W);
        // The weighted sum is normalized; a zero result falls back to Identity instead of dividing
        // by zero.
        if (result.LengthSquared > 0.0)
        {
            return Quaternion.Normalized(result);
        }

        return Quaternion.Identity;
    }

    public static Quaternion operator +(Quaternion left, Quaternion right)
    {
        // Operands arrive as copies, so modifying left here leaves the caller's value unchanged.
        left.Vector = left.Vector + right.Vector;
        left.W += right.W;
        return left;
    }

    public static Quaternion operator -(Quaternion left, Quaternion right)
    {
        left.Vector = left.Vector - right.Vector;
        left.W -= right.W;
        return left;
    }

    public static Quaternion operator *(Quaternion left, Quaternion right)
    {
        // Passing left as both input and output works because Multiply evaluates the whole new
        // Quaternion from its inputs before assigning result.
        Multiply(ref left, ref right, out left);
        return left;
    }

    public static Quaternion operator *(Quaternion quaternion, double scale)
    {
        Scale(ref quaternion, scale, out quaternion);
        return quaternion;
    }

    public static Quaternion operator *(double scale, Quaternion quaternion)
    {
        return new Quaternion(quaternion.X * scale, quaternion.Y * scale, quaternion.Z * scale, quaternion.W * scale);
    }

    public static bool operator ==(Quaternion left, Quaternion right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(Quaternion left, Quaternion right)
    {
        return !left.Equals(right);
    }

    public override string ToString()
    {
        return string.Format(ResourceStore.GetString(23951), this.Vector, this.W);
    }

    public override bool Equals(object other)
    {
        // Non-Quaternion objects, including null, are unequal; otherwise the == operator compares
        // through Equals(Quaternion).
        if (!(other is Quaternion))
            return false;

        return this == (Quaternion)other;
    }

    public override int GetHashCode()
    {
        // Combines the same four components Equals compares, so equal quaternions hash alike;
        // unchecked lets the multiplications by 397 wrap on overflow instead of throwing.
        unchecked
        {
            int hash = Vector.X.GetHashCode();
            hash = (hash * 397) ^ Vector.Y.GetHashCode();
            hash = (hash * 397) ^ Vector.Z.GetHashCode();
            return (hash * 397) ^ W.GetHashCode();
        }
    }

    public bool Equals(Quaternion other)
    {
        // Exact comparison with no tolerance, so values differing only by rounding, or q and -q,
        // are unequal.
        return this.Vector == other.Vector && this.W == other.W;
    }
}
