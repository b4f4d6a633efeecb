/*
 * Holds a 3×3 matrix that maps 2D points with the row-vector convention: a point (x, y, 1) is
 * multiplied on the left, so row three carries the translation and column three the perspective
 * divisor. The quad methods build a perspective map between any two four-corner shapes by going
 * through the unit square: the source map is inverted, then composed with the destination map. The
 * composition methods change the instance in place and return it for chaining, while the operators
 * work on copies. Points are then mapped with ProjectPoint, or stepped cheaply along x with
 * ProjectedPoint.
 */
using System;

/// <summary>
/// Represents the multipurpose matrix with dimensions of 3 by 3.
/// </summary>
internal sealed class ProjectiveMatrix : ElementList
{
    // These are value that define the matrix.
    public double M11, M12, M13;
    /// <summary>
    /// Row one is the image of the x axis, row two of the y axis, row three the translation; M13,
    /// M23 and M33 feed the homogeneous divisor w.
    /// </summary>
    public double M21, M22, M23;
    public double M31, M32, M33;

    /// <summary>
    /// Get or set epsilon value used in float comparisions.
    /// This value is global for all matrices in an application, do not change it unless you are sure about
    /// the contiguous calculations that may depend on that value.
    /// </summary>
    public static double DefaultTolerance = 1E-14;

    #region Ctors

    /// <summary>
    /// Starts as the identity, so an unset matrix maps every point to itself.
    /// </summary>
    public ProjectiveMatrix()
    {
        this.M11 = 1;
        this.M12 = 0;
        this.M13 = 0;
        this.M21 = 0;
        this.M22 = 1;
        this.M23 = 0;
        this.M31 = 0;
        this.M32 = 0;
        this.M33 = 1;
    }

    public ProjectiveMatrix(double m11, double m12, double m13,
                    double m21, double m22, double m23,
                    double m31, double m32, double m33)
    {
        this.M11 = m11;
        this.M12 = m12;
        this.M13 = m13;
        this.M21 = m21;
        this.M22 = m22;
        this.M23 = m23;
        this.M31 = m31;
        this.M32 = m32;
        this.M33 = m33;
    }

    /// <summary>
    /// Reads the nine values row by row; the array needs at least nine elements.
    /// </summary>
    public ProjectiveMatrix(double[] v)
    {
        this.M11 = v[0];
        this.M12 = v[1];
        this.M13 = v[2];
        this.M21 = v[3];
        this.M22 = v[4];
        this.M23 = v[5];
        this.M31 = v[6];
        this.M32 = v[7];
        this.M33 = v[8];
    }

    /// <summary>
    /// Copies the linear part and offsets, then fixes the third column at (0, 0, 1) so the divisor
    /// stays 1.
    /// </summary>
    public ProjectiveMatrix(AffineTransform src)
    {
        this.M11 = src.M11;
        this.M12 = src.M12;
        this.M13 = 0;
        this.M21 = src.M21;
        this.M22 = src.M22;
        this.M23 = 0;
        this.M31 = src.OffsetX;
        this.M32 = src.OffsetY;
        this.M33 = 1;
    }

    public ProjectiveMatrix(ProjectiveMatrix other)
    {
        this.M11 = other.M11;
        this.M12 = other.M12;
        this.M13 = other.M13;
        this.M21 = other.M21;
        this.M22 = other.M22;
        this.M23 = other.M23;
        this.M31 = other.M31;
        this.M32 = other.M32;
        this.M33 = other.M33;
    }

    /// <summary>
    /// The Try result is dropped here; on failure the matrix holds zeros or a partial result, so
    /// call the Try method directly when failure matters.
    /// </summary>
    public ProjectiveMatrix(double a, double b, double c, double d, double[] pDst)
    {
        TryMapRectangleTo(a, b, c, d, pDst);
    }

    public ProjectiveMatrix(double[] pSrc, double a, double b, double c, double d)
    {
        TryMapToRectangle(pSrc, a, b, c, d);
    }

    public ProjectiveMatrix(double[] pSrc, double[] pDst)
    {
        TryMapQuad(pSrc, pDst);
    }

    #endregion

    #region Assigns

    public void CopyFrom(ProjectiveMatrix mx)
    {
        this.M11 = mx.M11;
        this.M12 = mx.M12;
        this.M13 = mx.M13;
        this.M21 = mx.M21;
        this.M22 = mx.M22;
        this.M23 = mx.M23;
        this.M31 = mx.M31;
        this.M32 = mx.M32;
        this.M33 = mx.M33;
    }

    /// <summary>
    /// Builds src → unit square → dst. If the source quad fails, this is left zeroed. If only the
    /// destination fails, this keeps the inverted source map, because PreMultiply is never reached.
    /// </summary>
    public bool TryMapQuad(double[] srcMap, double[] dstMap)
    {
        ProjectiveMatrix r = new ProjectiveMatrix();
        if (!TryBuildInverseFromQuad(srcMap))
        {
            return false;
        }
        if (!r.TryBuildFromQuad(dstMap))
        {
            return false;
        }

        // Row-vector order: a point first goes through the inverted source map, then through r.
        PreMultiply(r);
        return true;
    }

    public bool TryMapRectangleTo(double x1, double y1, double x2, double y2, double[] map)
    {
        // Expands the rectangle into corners in quad order: (x1,y1), (x2,y1), (x2,y2), (x1,y2).
        double[] tmp = new double[8];

        tmp[0] = tmp[6] = x1;
        tmp[1] = tmp[3] = y1;
        tmp[2] = tmp[4] = x2;
        tmp[5] = tmp[7] = y2;

        return TryMapQuad(tmp, map);
    }

    public bool TryMapToRectangle(double[] map, double x1, double y1, double x2, double y2)
    {
        double[] tmp = new double[8];

        tmp[0] = tmp[6] = x1;
        tmp[1] = tmp[3] = y1;
        tmp[2] = tmp[4] = x2;
        tmp[5] = tmp[7] = y2;

        return TryMapQuad(map, tmp);
    }
    #endregion

    /// <summary>
    /// Maps unit-square corners (0,0), (1,0), (1,1), (0,1) to the eight values of map, taken as
    /// four x,y pairs in that order. Example: map {0,0, 2,0, 2,3, 0,3} takes the first branch and
    /// gives M11 = 2, M22 = 3, no offset.
    /// </summary>
    public bool TryBuildFromQuad(double[] map)
    {
        // These sums are zero in both axes exactly when the quad is a parallelogram, which needs
        // no perspective term.
        double x1_y0 = map[0] - map[2] + map[4] - map[6];
        double x1_y1 = map[1] - map[3] + map[5] - map[7];

        // Exact equality: a nearly parallel quad still takes the projective branch.
        if ((x1_y0 == 0) && (x1_y1 == 0))
        {
            M11 = map[2] - map[0];
            M12 = map[3] - map[1];
            M13 = 0;

            M21 = map[4] - map[2];
            M22 = map[5] - map[3];
            M23 = 0;

            M31 = map[0];
            M32 = map[1];
            M33 = 1;
        }
        else
        {
            double x2_y2 = map[2] - map[4];
            double x1_y2 = map[3] - map[5];
            double x2_x1 = map[6] - map[4];
            double y1_y2 = map[7] - map[5];

            // A zero divisor means the corners are degenerate, for example three of them
            // collinear, and no projective map exists.
            double div = (x2_y2 * y1_y2 - x2_x1 * x1_y2);

            if (div == 0)
            {
                M11 = M12 = M13 = M21 = M22 = M23 = M31 = M32 = M33 = 0;
                return false;
            }

            // ax and ay become the perspective terms M13 and M23. They are chosen so that corner
            // (1,0) lands on the second point after division by w = 1 + ax.
            double ax = (x1_y0 * y1_y2 - x1_y1 * x2_x1) / div;
            double ay = (x1_y1 * x2_y2 - x1_y0 * x1_y2) / div;

            M11 = map[2] - map[0] + ax * map[2];
            M12 = map[3] - map[1] + ax * map[3];
            M13 = ax;

            M21 = map[6] - map[0] + ay * map[6];
            M22 = map[7] - map[1] + ay * map[7];
            M23 = ay;

            M31 = map[0];
            M32 = map[1];
            M33 = 1;
        }
        return true;
    }

    /// <summary>
    /// Invert the matrix to the opposite map using source matrix as a map.
    /// </summary>
    public bool TryBuildInverseFromQuad(double[] map)
    {
        // A failed build has already zeroed the matrix, so Invert is skipped.
        bool res = TryBuildFromQuad(map);

        if (!res)
        {
            return false;
        }

        return Invert();
    }

    public ProjectiveMatrix SetFromAffine(AffineTransform src)
    {
        this.M11 = src.M11;
        this.M12 = src.M12;
        this.M13 = 0;
        this.M21 = src.M21;
        this.M22 = src.M22;
        this.M23 = 0;
        this.M31 = src.OffsetX;
        this.M32 = src.OffsetY;
        this.M33 = 1;
        return this;
    }

    public ProjectiveMatrix SetIdentity()
    {
        this.M11 = 1.0;
        this.M12 = 0.0;
        this.M13 = 0.0;

        this.M21 = 0.0;
        this.M22 = 1.0;
        this.M23 = 0.0;

        this.M31 = 0.0;
        this.M32 = 0.0;
        this.M33 = 1.0;
        return this;
    }

    /// <summary>
    /// Invert the matrix.
    /// </summary>
    public bool Invert()
    {
        // a, b and c are the cofactors that form the first row of the inverse; the same values
        // give the determinant d below.
        double a = M22 * M33 - M23 * M32;
        double b = M13 * M32 - M12 * M33;
        double c = M12 * M23 - M13 * M22;

        double d = M11 * a + M21 * b + M31 * c;
        // Only an exact zero counts as singular; a near-singular matrix inverts into very large
        // values.
        if (d == 0)
        {
            M11 = M12 = M13 = M21 = M22 = M23 = M31 = M32 = M33 = 0;
            return false;
        }

        d = 1 / d;
        // The remaining entries need the old values, and M11..M13 are overwritten first, so a
        // snapshot is taken.
        ProjectiveMatrix mi = new ProjectiveMatrix(this);

        M11 = d * a;
        M12 = d * b;
        M13 = d * c;
        M21 = d * (mi.M23 * mi.M31 - mi.M21 * mi.M33);
        M22 = d * (mi.M11 * mi.M33 - mi.M13 * mi.M31);
        M23 = d * (mi.M13 * mi.M21 - mi.M11 * mi.M23);
        M31 = d * (mi.M21 * mi.M32 - mi.M22 * mi.M31);
        M32 = d * (mi.M12 * mi.M31 - mi.M11 * mi.M32);
        M33 = d * (mi.M11 * mi.M22 - mi.M12 * mi.M21);
        return true;
    }

    /// <summary>
    /// Adds to the translation row directly without touching the perspective column.
    /// </summary>
    public ProjectiveMatrix Translate(double offsetX, double offsetY)
    {
        M31 += offsetX;
        M32 += offsetY;
        return this;
    }

    /// <summary>
    /// Rotation is applied after the current mapping, because PreMultiplyAffine appends in
    /// row-vector order.
    /// </summary>
    public ProjectiveMatrix Rotate(double rotation)
    {
        PreMultiplyAffine(AffineTransform.Rotation(rotation));
        return this;
    }

    /// <summary>
    /// Scale the matrix.
    /// </summary>
    public ProjectiveMatrix Scale(double scale)
    {
        PreMultiplyAffine(AffineTransform.UniformScale(scale));
        return this;
    }

    /// <summary>
    /// Scale the matrix.
    /// </summary>
    public ProjectiveMatrix ScaleXY(double scaleX, double scaleY)
    {
        PreMultiplyAffine(AffineTransform.Scale(scaleX, scaleY));
        return this;
    }

    /// <summary>
    /// Computes this × m, so m acts on points after the current transform. The snapshot tmp keeps
    /// the old values while fields are overwritten.
    /// </summary>
    public ProjectiveMatrix PreMultiply(ProjectiveMatrix m)
    {
        ProjectiveMatrix tmp = new ProjectiveMatrix(this);

        M11 = m.M11 * tmp.M11 + m.M21 * tmp.M12 + m.M31 * tmp.M13;
        M21 = m.M11 * tmp.M21 + m.M21 * tmp.M22 + m.M31 * tmp.M23;
        M31 = m.M11 * tmp.M31 + m.M21 * tmp.M32 + m.M31 * tmp.M33;

        M12 = m.M12 * tmp.M11 + m.M22 * tmp.M12 + m.M32 * tmp.M13;
        M22 = m.M12 * tmp.M21 + m.M22 * tmp.M22 + m.M32 * tmp.M23;
        M32 = m.M12 * tmp.M31 + m.M22 * tmp.M32 + m.M32 * tmp.M33;

        M13 = m.M13 * tmp.M11 + m.M23 * tmp.M12 + m.M33 * tmp.M13;
        M23 = m.M13 * tmp.M21 + m.M23 * tmp.M22 + m.M33 * tmp.M23;
        M33 = m.M13 * tmp.M31 + m.M23 * tmp.M32 + m.M33 * tmp.M33;
        return this;
    }

    /// <summary>
    /// Right-multiplying by an affine matrix, whose third column is (0, 0, 1), leaves the third
    /// column of this unchanged. That is why only six entries are written.
    /// </summary>
    public ProjectiveMatrix PreMultiplyAffine(AffineTransform m)
    {
        ProjectiveMatrix tmp = new ProjectiveMatrix(this);

        M11 = m.M11 * tmp.M11 + m.M21 * tmp.M12 + m.OffsetX * tmp.M13;
        M21 = m.M11 * tmp.M21 + m.M21 * tmp.M22 + m.OffsetX * tmp.M23;
        M22 = m.M12 * tmp.M21 + m.M22 * tmp.M22 + m.OffsetY * tmp.M23;
        M12 = m.M12 * tmp.M11 + m.M22 * tmp.M12 + m.OffsetY * tmp.M13;
        M32 = m.M12 * tmp.M31 + m.M22 * tmp.M32 + m.OffsetY * tmp.M33;
        M31 = m.M11 * tmp.M31 + m.M21 * tmp.M32 + m.OffsetX * tmp.M33;
        return this;
    }

    /// <summary>
    /// Multiply the matrix by a.
    /// </summary>
    public ProjectiveMatrix Multiply(ProjectiveMatrix a)
    {
        // Computes a × this, so a acts on points before the current transform; this is the reverse
        // order of PreMultiply.
        ProjectiveMatrix tmp = new ProjectiveMatrix(this);

        M11 = tmp.M11 * a.M11 + tmp.M21 * a.M12 + tmp.M31 * a.M13;
        M21 = tmp.M11 * a.M21 + tmp.M21 * a.M22 + tmp.M31 * a.M23;
        M31 = tmp.M11 * a.M31 + tmp.M21 * a.M32 + tmp.M31 * a.M33;

        M12 = tmp.M12 * a.M11 + tmp.M22 * a.M12 + tmp.M32 * a.M13;
        M22 = tmp.M12 * a.M21 + tmp.M22 * a.M22 + tmp.M32 * a.M23;
        M32 = tmp.M12 * a.M31 + tmp.M22 * a.M32 + tmp.M32 * a.M33;

        M13 = tmp.M13 * a.M11 + tmp.M23 * a.M12 + tmp.M33 * a.M13;
        M23 = tmp.M13 * a.M21 + tmp.M23 * a.M22 + tmp.M33 * a.M23;
        M33 = tmp.M13 * a.M31 + tmp.M23 * a.M32 + tmp.M33 * a.M33;
        return this;
    }

    /// <summary>
    /// Multiply the matrix by a.
    /// </summary>
    public ProjectiveMatrix MultiplyAffine(AffineTransform a)
    {
        // Same product as Multiply with a's third column taken as (0, 0, 1), which removes those
        // terms.
        ProjectiveMatrix tmp = new ProjectiveMatrix(this);

        M11 = tmp.M11 * a.M11 + tmp.M21 * a.M12;
        M12 = tmp.M12 * a.M11 + tmp.M22 * a.M12;
        M13 = tmp.M13 * a.M11 + tmp.M23 * a.M12;

        M21 = tmp.M11 * a.M21 + tmp.M21 * a.M22;
        M22 = tmp.M12 * a.M21 + tmp.M22 * a.M22;
        M23 = tmp.M13 * a.M21 + tmp.M23 * a.M22;

        M31 = tmp.M11 * a.OffsetX + tmp.M21 * a.OffsetY + tmp.M31;
        M32 = tmp.M12 * a.OffsetX + tmp.M22 * a.OffsetY + tmp.M32;
        M33 = tmp.M13 * a.OffsetX + tmp.M23 * a.OffsetY + tmp.M33;
        return this;
    }

    /// <summary>
    /// The result of Invert is not checked. A singular m zeroes the copy, so this then becomes all
    /// zeros.
    /// </summary>
    public ProjectiveMatrix PreMultiplyInverse(ProjectiveMatrix m)
    {
        ProjectiveMatrix inv = new ProjectiveMatrix(m);
        inv.Invert();
        return PreMultiply(inv);
    }

    public ProjectiveMatrix PreMultiplyAffineInverse(AffineTransform m)
    {
        AffineTransform inv = m;
        inv.Invert();
        return PreMultiplyAffine(inv);
    }

    /// <summary>
    /// Stores inverse(m) × this, meaning inverse of m first and then the current transform. The
    /// copy is needed because PreMultiply changes inv.
    /// </summary>
    public ProjectiveMatrix SetToInverseOf(ProjectiveMatrix m)
    {
        ProjectiveMatrix inv = new ProjectiveMatrix(m);
        inv.Invert();
        CopyFrom(inv.PreMultiply(this));
        return this;
    }

    public ProjectiveMatrix SetToInverseOfAffine(AffineTransform m)
    {
        ProjectiveMatrix inv = new ProjectiveMatrix(m);
        inv.Invert();
        CopyFrom(inv.PreMultiply(this));
        return this;
    }

    /// <summary>
    /// Writes row by row, the same layout that LoadFrom and the array constructor read.
    /// </summary>
    public void CopyTo(double[] v)
    {
        v[0] = M11;
        v[1] = M12;
        v[2] = M13;
        v[3] = M21;
        v[4] = M22;
        v[5] = M23;
        v[6] = M31;
        v[7] = M32;
        v[8] = M33;
    }

    public ProjectiveMatrix LoadFrom(double[] v)
    {
        M11 = v[0];
        M12 = v[1];
        M13 = v[2];
        M21 = v[3];
        M22 = v[4];
        M23 = v[5];
        M31 = v[6];
        M32 = v[7];
        M33 = v[8];
        return this;
    }

    /// <summary>
    /// Result maps points through value1 and then value2; neither operand is modified.
    /// </summary>
    public static ProjectiveMatrix operator *(ProjectiveMatrix value1, ProjectiveMatrix value2)
    {
        ProjectiveMatrix matrix = new ProjectiveMatrix(value1);
        matrix.PreMultiply(value2);
        return matrix;
    }

    public static ProjectiveMatrix operator *(ProjectiveMatrix value1, AffineTransform value2)
    {
        ProjectiveMatrix matrix = new ProjectiveMatrix(value1);
        matrix.PreMultiplyAffine(value2);
        return matrix;
    }

    /// <summary>
    /// Maps through value1, then through the inverse of value2. A singular value2 gives all zeros.
    /// </summary>
    public static ProjectiveMatrix operator /(ProjectiveMatrix value1, ProjectiveMatrix value2)
    {
        ProjectiveMatrix matrix = new ProjectiveMatrix(value1);
        matrix.PreMultiplyInverse(value2);
        return matrix;
    }

    /// <summary>
    /// A singular matrix gives all zeros instead of throwing.
    /// </summary>
    public static ProjectiveMatrix operator ~(ProjectiveMatrix value)
    {
        ProjectiveMatrix matrix = new ProjectiveMatrix(value);
        matrix.Invert();
        return matrix;
    }

    public static bool operator ==(ProjectiveMatrix value1, ProjectiveMatrix value2)
    {
        // ReferenceEquals is used because writing == null here would call this operator again.
        if (object.ReferenceEquals(value1, value2))
        {
            return true;
        }
        if (object.ReferenceEquals(value1, null) || object.ReferenceEquals(value2, null))
        {
            return false;
        }
        // Compares element by element with the shared DefaultTolerance.
        return value1.IsNear(value2, DefaultTolerance);
    }

    public static bool operator !=(ProjectiveMatrix value1, ProjectiveMatrix value2)
    {
        return !(value1 == value2);
    }

    /// <summary>
    /// Full perspective mapping: both coordinates are divided by w. A w of zero yields infinities
    /// or NaN under floating-point rules.
    /// </summary>
    public void ProjectPoint(ref double px, ref double py)
    {
        // px is saved first because it is overwritten before py is computed.
        double dx = px;
        double srcDy = py;

        double eval = 1 / (dx * M13 + srcDy * M23 + M33);

        px = eval * (dx * M11 + srcDy * M21 + M31);
        py = eval * (dx * M12 + srcDy * M22 + M32);
    }

    /// <summary>
    /// Apply a matrix transform to a point.
    /// </summary>
    public void TransformPoint(ref double px, ref double py)
    {
        // Ignores the third column, so the result matches ProjectPoint only when the matrix is
        // affine.
        double dx = px;
        px = dx * M11 + py * M21 + M31;
        py = dx * M12 + py * M22 + M32;
    }

    /// <summary>
    /// Apply a matrix transform to a distance. This function applies the scaling and rotation parts of the transformation 
    /// but does not apply the translation
    /// </summary>
    public void TransformVector(ref double distX, ref double distY)
    {
        double x = distX;
        distX = x * M11 + distY * M21;
        distY = x * M12 + distY * M22;
    }

    /// <summary>
    /// When the matrix is singular, the point is left unchanged.
    /// </summary>
    public void ProjectPointInverse(ref double px, ref double py)
    {
        ProjectiveMatrix inv = new ProjectiveMatrix(this);
        if (inv.Invert())
        {
            inv.ProjectPoint(ref px, ref py);
        }
    }

    public double Determinant()
    {
        // Same value that Invert computes as d.
        return M11 * (M22 * M33 - M32 * M23)
             + M21 * (M32 * M13 - M12 * M33)
             + M31 * (M12 * M23 - M22 * M13);
    }

    public double InverseDeterminant()
    {
        // A singular matrix gives infinity instead of throwing.
        return 1 / Determinant();
    }

    public bool HasInverse()
    {
        return HasInverseWithin(DefaultTolerance);
    }

    /// <summary>
    /// Unlike Invert, which rejects only an exact zero, this treats determinants within epsilon of
    /// zero as singular.
    /// </summary>
    public bool HasInverseWithin(double epsilon)
    {
        return Math.Abs(Determinant()) > epsilon;
    }

    public bool IsIdentity()
    {
        return IsIdentity(DefaultTolerance);
    }

    public bool IsIdentity(double epsilon)
    {
        return ArrayOps.AreApproximatelyEqual(M11, 1, epsilon)
            && ArrayOps.AreApproximatelyEqual(M12, 0, epsilon)
            && ArrayOps.AreApproximatelyEqual(M13, 0, epsilon)
            && ArrayOps.AreApproximatelyEqual(M21, 0, epsilon)
            && ArrayOps.AreApproximatelyEqual(M22, 1, epsilon)
            && ArrayOps.AreApproximatelyEqual(M23, 0, epsilon)
            && ArrayOps.AreApproximatelyEqual(M31, 0, epsilon)
            && ArrayOps.AreApproximatelyEqual(M32, 0, epsilon)
            && ArrayOps.AreApproximatelyEqual(M33, 1, epsilon);
    }

    public bool IsNear(ProjectiveMatrix value)
    {
        return IsNear(value, DefaultTolerance);
    }

    public bool IsNear(ProjectiveMatrix value, double epsilon)
    {
        return ArrayOps.AreApproximatelyEqual(M11, value.M11, epsilon)
            && ArrayOps.AreApproximatelyEqual(M12, value.M12, epsilon)
            && ArrayOps.AreApproximatelyEqual(M13, value.M13, epsilon)
            && ArrayOps.AreApproximatelyEqual(M21, value.M21, epsilon)
            && ArrayOps.AreApproximatelyEqual(M22, value.M22, epsilon)
            && ArrayOps.AreApproximatelyEqual(M23, value.M23, epsilon)
            && ArrayOps.AreApproximatelyEqual(M31, value.M31, epsilon)
            && ArrayOps.AreApproximatelyEqual(M32, value.M32, epsilon)
            && ArrayOps.AreApproximatelyEqual(M33, value.M33, epsilon);
    }

    /// <summary>
    /// Maps the unit diagonal vector (≈1/√2, ≈1/√2) through the linear part and returns its length.
    /// Example: uniform scale 2 gives x = y ≈ 1.414, so the result is 2.
    /// </summary>
    public double ScaleFactor()
    {
        double x = 0.707106781 * M11 + 0.707106781 * M21;
        double y = 0.707106781 * M12 + 0.707106781 * M22;
        return Math.Sqrt(x * x + y * y);
    }

    /// <summary>
    /// Angle of the mapped segment from (0,0) to (1,0), perspective included. Example: a 90°
    /// rotation maps (1,0) to (0,1), and atan2(1, 0) = π/2.
    /// </summary>
    public double RotationAngle()
    {
        double x1 = 0;
        double y1 = 0;
        double x2 = 1;
        double y2 = 0;

        ProjectPoint(ref x1, ref y1);
        ProjectPoint(ref x2, ref y2);
        return Math.Atan2(y2 - y1, x2 - x1);
    }

    public void GetTranslation(out double dx, out double dy)
    {
        dx = M31;
        dy = M32;
    }

    public void GetExtent(out double sx, out double sy)
    {
        double x1 = 0;
        double y1 = 0;
        double x2 = 1;
        double y2 = 1;

        // Appends a rotation by the negative angle, so the axes are aligned again before
        // measuring. Example: scale (2, 3) then rotate gives sx = 2, sy = 3.
        ProjectiveMatrix unrotated = new ProjectiveMatrix(this) * AffineTransform.Rotation(-RotationAngle());
        unrotated.ProjectPoint(ref x1, ref y1);
        unrotated.ProjectPoint(ref x2, ref y2);

        sx = x2 - x1;
        sy = y2 - y1;
    }

    /// <summary>
    /// Returns the norms of the first and second columns of the linear part, M11/M21 and M12/M22.
    /// </summary>
    public void GetAxisLengths(out double sx, out double sy)
    {
        sx = Math.Sqrt(M11 * M11 + M21 * M21);
        sy = Math.Sqrt(M12 * M12 + M22 * M22);
    }

    public ProjectiveMatrix.ProjectedPoint CreateProjectedPoint(double x, double y, double step)
    {
        return new ProjectiveMatrix.ProjectedPoint(x, y, step, this);
    }

    /// <summary>
    /// Walks a row of points in x: each increment adds step to x and updates the numerators and w
    /// linearly, then divides once.
    /// </summary>
    internal sealed class ProjectedPoint
    {
        private double w;
        private double wStep;
        private double xNumerator;
        private double xStep;
        private double yNumerator;
        private double yStep;
        public double X;
        public double Y;

        public ProjectedPoint()
        {
        }

        public ProjectedPoint(double x, double y, double step, ProjectiveMatrix m)
        {
            // w, xNumerator and yNumerator are the undivided homogeneous coordinates; they are
            // linear in x, so constant steps keep them exact.
            w = x * m.M13 + y * m.M23 + m.M33;
            wStep = m.M13 * step;
            xNumerator = x * m.M11 + y * m.M21 + m.M31;
            xStep = step * m.M11;
            yNumerator = x * m.M12 + y * m.M22 + m.M32;
            yStep = step * m.M12;
            X = xNumerator / w;
            Y = yNumerator / w;
        }

        /// <summary>
        /// Changes p and returns the same instance. Prefix and postfix therefore both leave the
        /// caller holding the advanced point. Example: an identity matrix with x = 0 and step = 1
        /// moves X from 0 to 1.
        /// </summary>
        public static ProjectiveMatrix.ProjectedPoint operator ++(ProjectiveMatrix.ProjectedPoint p)
        {
            p.w += p.wStep;
            p.xNumerator += p.xStep;
            p.yNumerator += p.yStep;
            double eval = 1 / p.w;
            p.X = p.xNumerator * eval;
            p.Y = p.yNumerator * eval;
            return p;
        }
    }
}
