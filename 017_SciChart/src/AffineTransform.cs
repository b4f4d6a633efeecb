/*
 * Holds a 2D affine transform as a value type of six doubles in row-vector form: a point (x, y)
 * maps to (x·M11 + y·M21 + OffsetX, x·M12 + y·M22 + OffsetY). Static factories build the basic
 * transforms. Rotate, ScaleAxes, ScaleAll, Translate and the * operator each compose by applying
 * the new step after the existing one. Query methods recover the angle and scale by pushing sample
 * points through TransformPoint. Being a struct, a copy held in another variable is not changed by
 * mutating calls on the original.
 */
using System;

internal struct AffineTransform : ElementList
{
    /// <summary>
    /// Mutable and shared: changing it alters what the parameterless IsIdentity() accepts for every
    /// caller.
    /// </summary>
    public static double DefaultTolerance = 1e-14;

    public double M11;

    public double M12;

    public double M21;

    public double M22;

    public double OffsetX;

    public double OffsetY;

    public AffineTransform(AffineTransform copyFrom)
    {
        this.M11 = copyFrom.M11;
        this.M12 = copyFrom.M12;
        this.M21 = copyFrom.M21;
        this.M22 = copyFrom.M22;
        this.OffsetX = copyFrom.OffsetX;
        this.OffsetY = copyFrom.OffsetY;
    }

    public AffineTransform(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
    {
        this.M11 = m11;
        this.M12 = m12;
        this.M21 = m21;
        this.M22 = m22;
        this.OffsetX = offsetX;
        this.OffsetY = offsetY;
    }

    /// <summary>
    /// Reads the layout M11, M12, M21, M22, OffsetX, OffsetY; an array shorter than six throws
    /// IndexOutOfRangeException, and extra elements are ignored.
    /// </summary>
    public AffineTransform(double[] array)
    {
        this.M11 = array[0];
        this.M12 = array[1];
        this.M21 = array[2];
        this.M22 = array[3];
        this.OffsetX = array[4];
        this.OffsetY = array[5];
    }

    public static AffineTransform Identity()
    {
        return new AffineTransform
        {
            M11 = 1.0,
            M12 = 0.0,
            M21 = 0.0,
            M22 = 1.0,
            OffsetX = 0.0,
            OffsetY = 0.0
        };
    }

    /// <summary>
    /// Angle in radians; (1, 0) maps to (cos, sin), so Rotation(π/2) sends (1, 0) to (0, 1).
    /// </summary>
    public static AffineTransform Rotation(double angle)
    {
        return new AffineTransform(Math.Cos(angle), Math.Sin(angle), 0.0 - Math.Sin(angle), Math.Cos(angle), 0.0, 0.0);
    }

    public static AffineTransform UniformScale(double scaling)
    {
        return new AffineTransform(scaling, 0.0, 0.0, scaling, 0.0, 0.0);
    }

    public static AffineTransform Scale(double scaleX, double scaleY)
    {
        return new AffineTransform(scaleX, 0.0, 0.0, scaleY, 0.0, 0.0);
    }

    public static AffineTransform Translation(double offsetX, double offsetY)
    {
        return new AffineTransform(1.0, 0.0, 0.0, 1.0, offsetX, offsetY);
    }

    public static AffineTransform TranslationOf(Vector2 point)
    {
        return new AffineTransform(1.0, 0.0, 0.0, 1.0, point.X, point.Y);
    }

    /// <summary>
    /// The x tangent lands in M21 and the y tangent in M12, so angleY shears y by x·tan(angleY).
    /// </summary>
    public static AffineTransform Skew(double angleX, double angleY)
    {
        return new AffineTransform(1.0, Math.Tan(angleY), Math.Tan(angleX), 1.0, 0.0, 0.0);
    }

    public void SetIdentity()
    {
        M11 = (M22 = 1.0);
        M12 = (M21 = (OffsetX = (OffsetY = 0.0)));
    }

    public void Translate(double moveX, double moveY)
    {
        OffsetX += moveX;
        OffsetY += moveY;
    }

    /// <summary>
    /// Same result as AppendMatrix(Rotation(angle)): the rotation acts after the current transform,
    /// offsets included. New M11, M21 and OffsetX go into locals first because the M12, M22 and
    /// OffsetY lines still need the old values.
    /// </summary>
    public void Rotate(double angle)
    {
        double cos = Math.Cos(angle);
        double sin = Math.Sin(angle);
        double m11 = M11 * cos - M12 * sin;
        double m21 = M21 * cos - M22 * sin;
        double offsetX = OffsetX * cos - OffsetY * sin;
        M12 = M11 * sin + M12 * cos;
        M22 = M21 * sin + M22 * cos;
        OffsetY = OffsetX * sin + OffsetY * cos;
        M11 = m11;
        M21 = m21;
        OffsetX = offsetX;
    }

    /// <summary>
    /// Multiplies the column producing output x by scaleX and the one producing output y by scaleY,
    /// so scaling follows the existing mapping and also scales the offset.
    /// </summary>
    public void ScaleAxes(double scaleX, double scaleY)
    {
        M11 *= scaleX;
        M21 *= scaleX;
        OffsetX *= scaleX;
        M12 *= scaleY;
        M22 *= scaleY;
        OffsetY *= scaleY;
    }

    public void ScaleAll(double scale)
    {
        M11 *= scale;
        M21 *= scale;
        OffsetX *= scale;
        M12 *= scale;
        M22 *= scale;
        OffsetY *= scale;
    }

    /// <summary>
    /// Replaces this with this·matrix, so a point passes through this first and then through
    /// matrix. Old M11, M21 and OffsetX are kept until the end for the same reason as in Rotate.
    /// </summary>
    private void AppendMatrix(AffineTransform matrix)
    {
        double newM11 = M11 * matrix.M11 + M12 * matrix.M21;
        double newM21 = M21 * matrix.M11 + M22 * matrix.M21;
        double newOffsetX = OffsetX * matrix.M11 + OffsetY * matrix.M21 + matrix.OffsetX;
        M12 = M11 * matrix.M12 + M12 * matrix.M22;
        M22 = M21 * matrix.M12 + M22 * matrix.M22;
        OffsetY = OffsetX * matrix.M12 + OffsetY * matrix.M22 + matrix.OffsetY;
        M11 = newM11;
        M21 = newM21;
        OffsetX = newOffsetX;
    }

    /// <summary>
    /// Uses inv = (1/det)·[M22, −M12; −M21, M11] and new offset = −offset·inv; the offset lines
    /// read the already-inverted M21, M12 and M22 but the old OffsetX. A zero determinant makes
    /// every entry infinite or NaN rather than throwing.
    /// </summary>
    public void Invert()
    {
        double inverseDeterminant = InverseDeterminant();
        double m11 = M22 * inverseDeterminant;
        M22 = M11 * inverseDeterminant;
        M12 = -M12 * inverseDeterminant;
        M21 = -M21 * inverseDeterminant;
        double offsetX = -OffsetX * m11 - OffsetY * M21;
        OffsetY = -OffsetX * M12 - OffsetY * M22;
        M11 = m11;
        OffsetX = offsetX;
    }

    /// <summary>
    /// Order matters: Translation(1,0) * Scale(2,2) sends (0,0) to (2,0), while Scale(2,2) *
    /// Translation(1,0) sends it to (1,0).
    /// </summary>
    public static AffineTransform operator *(AffineTransform matrix1, AffineTransform matrix2)
    {
        AffineTransform result = new AffineTransform(matrix1);
        result.AppendMatrix(matrix2);
        return result;
    }

    /// <summary>
    /// Adds the offset after the transform, i.e. a translation applied last.
    /// </summary>
    public static AffineTransform operator +(AffineTransform matrix, Vector2 offset)
    {
        AffineTransform result = new AffineTransform(matrix);
        result.OffsetX += offset.X;
        result.OffsetY += offset.Y;
        return result;
    }

    public void TransformPoint(ref double x, ref double y)
    {
        // x is saved because it is overwritten before y is computed.
        double x0 = x;
        x = x0 * M11 + y * M21 + OffsetX;
        y = x0 * M12 + y * M22 + OffsetY;
    }

    public void TransformPoint(ref Vector2 point)
    {
        TransformPoint(ref point.X, ref point.Y);
    }

    /// <summary>
    /// Corners are mapped independently and not re-sorted, so under Scale(-1,1) MinX 1 becomes −1
    /// and MaxX 3 becomes −3.
    /// </summary>
    public void TransformSegment(ref Bounds segment)
    {
        TransformPoint(ref segment.MinX, ref segment.MinY);
        TransformPoint(ref segment.MaxX, ref segment.MaxY);
    }

    /// <summary>
    /// Solves the inverse directly without building an inverted matrix; the same zero-determinant
    /// behavior as Invert applies.
    /// </summary>
    public void InverseTransformPoint(ref double x, ref double y)
    {
        double inverseDeterminant = InverseDeterminant();
        double dx = (x - OffsetX) * inverseDeterminant;
        double dy = (y - OffsetY) * inverseDeterminant;
        x = dx * M22 - dy * M21;
        y = dy * M11 - dx * M12;
    }

    public void InverseTransformPoint(ref Vector2 point)
    {
        InverseTransformPoint(ref point.X, ref point.Y);
    }

    private double InverseDeterminant()
    {
        return 1.0 / (M11 * M22 - M12 * M21);
    }

    /// <summary>
    /// Length of the image of the diagonal unit vector (1/√2, 1/√2), offsets excluded. Scale(2,2)
    /// gives 2; Scale(3,1) gives √5 ≈ 2.236.
    /// </summary>
    public double MeanScale()
    {
        double x = 0.707106781 * M11 + 0.707106781 * M21;
        double y = 0.707106781 * M12 + 0.707106781 * M22;
        return Math.Sqrt(x * x + y * y);
    }

    public bool HasNonZeroDiagonal(double tolerance)
    {
        // Strict comparison; a 90° rotation has M11 = M22 = 0 and returns false.
        return Math.Abs(M11) > tolerance && Math.Abs(M22) > tolerance;
    }

    public bool IsIdentity()
    {
        return IsIdentity(DefaultTolerance);
    }

    public bool IsIdentity(double tolerance)
    {
        // Compares each component to the identity value with the same tolerance, stopping at the
        // first mismatch.
        return ArrayOps.AreApproximatelyEqual(M11, 1.0, tolerance)
            && ArrayOps.AreApproximatelyEqual(M12, 0.0, tolerance)
            && ArrayOps.AreApproximatelyEqual(M21, 0.0, tolerance)
            && ArrayOps.AreApproximatelyEqual(M22, 1.0, tolerance)
            && ArrayOps.AreApproximatelyEqual(OffsetX, 0.0, tolerance)
            && ArrayOps.AreApproximatelyEqual(OffsetY, 0.0, tolerance);
    }

    public bool IsNear(AffineTransform other, double tolerance)
    {
        return ArrayOps.AreApproximatelyEqual(M11, other.M11, tolerance)
            && ArrayOps.AreApproximatelyEqual(M12, other.M12, tolerance)
            && ArrayOps.AreApproximatelyEqual(M21, other.M21, tolerance)
            && ArrayOps.AreApproximatelyEqual(M22, other.M22, tolerance)
            && ArrayOps.AreApproximatelyEqual(OffsetX, other.OffsetX, tolerance)
            && ArrayOps.AreApproximatelyEqual(OffsetY, other.OffsetY, tolerance);
    }

    /// <summary>
    /// The direction from the image of the origin to the image of (1, 0), so the offset cancels;
    /// the result is in radians in (−π, π].
    /// </summary>
    public double GetRotationAngle()
    {
        double x1 = 0.0;
        double y1 = 0.0;
        double x2 = 1.0;
        double y2 = 0.0;
        TransformPoint(ref x1, ref y1);
        TransformPoint(ref x2, ref y2);
        return Math.Atan2(y2 - y1, x2 - x1);
    }

    public void GetOffset(out double offsetX, out double offsetY)
    {
        offsetX = OffsetX;
        offsetY = OffsetY;
    }

    /// <summary>
    /// Undoes the rotation, then reads the image of (1, 1) relative to the origin. A negated x axis
    /// reads as a π rotation: Scale(−2,3) yields scaleX 2 and scaleY −3.
    /// </summary>
    public void GetUnrotatedScale(out double scaleX, out double scaleY)
    {
        double x1 = 0.0;
        double y1 = 0.0;
        double x2 = 1.0;
        double y2 = 1.0;
        AffineTransform unrotated = new AffineTransform(this);
        unrotated *= Rotation(-GetRotationAngle());
        unrotated.TransformPoint(ref x1, ref y1);
        unrotated.TransformPoint(ref x2, ref y2);
        scaleX = x2 - x1;
        scaleY = y2 - y1;
    }

    public void GetAxisLengths(out double lengthX, out double lengthY)
    {
        // Each length is the norm of the coefficients feeding one output coordinate: (M11, M21)
        // for x and (M12, M22) for y. Scale(2,3) gives 2 and 3; any pure rotation gives 1 and 1.
        lengthX = Math.Sqrt(M11 * M11 + M21 * M21);
        lengthY = Math.Sqrt(M12 * M12 + M22 * M22);
    }
}
