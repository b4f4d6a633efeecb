/*
 * Holds a 4×4 double matrix for 3D transforms and provides identity, scale, axis and
 * arbitrary-axis rotation, translation and look-at builders, plus composition, inversion and
 * transforming of points and directions. Points are treated as row vectors multiplied on the left,
 * so translation sits in row 3 and Multiply(t) yields this × t, which applies this matrix first
 * and t after. Builders such as SetScale, SetTranslation and SetAxisRotation overwrite the cells,
 * while Translate and RotateAxis multiply a freshly built matrix on the right. SetProduct writes
 * into this instance and throws on operands that are this instance, so Multiply and the compose
 * methods go through copies or temporaries.
 */
using System;
using System.Text;
using System.Windows;

/// <summary>
/// Cells are stored row-major in one 16-element array: cell (row, column) is m[row * 4 + column],
/// so row 3, columns 0–2 (m[12..14]) hold the translation.
/// </summary>
internal class Matrix4
{
    //4x4 matrix
    private double[] m = new double[16];

    //Construct the Identity matrix
    public Matrix4()
    {
        //Identity Matrix
        this[0, 0] = 1f;
        // The array starts all zeros, so writing the four diagonal cells is enough to produce the
        // identity.
        this[1, 1] = 1f;
        this[2, 2] = 1f;
        this[3, 3] = 1f;
    }


    //Copy constructor
    public Matrix4(Matrix4 Mat)
    {
        // Values are copied into this instance's own array, so later changes to either matrix do
        // not reach the other.
        for (int i = 0; i < 16; ++i)
            m[i] = Mat.m[i];
    }

    //Construct a matrix by specifying the elements with an array
    public Matrix4(double[] _m)
    {
        // The array must hold at least 16 values; only the first 16 are copied, in row-major
        // order.
        this.SetCellsFrom(_m);
    }


    //Get and set an element in the matrix
    public double this[int index]
    {
        get
        {
            // Flat index 0–15 in row-major order; for example, index 13 is row 3, column 1, the y
            // translation.
            return m[index];
        }
        set
        {
            m[index] = value;
        }
    }

    //Get and set an element in the matrix (row column notation)
    public double this[ int row, int column]
    {
        get
        {
            return GetCell(row, column);
        }
        set
        {
            SetCell(row, column, value);
        }
    }

    public double GetCell( int row,  int column)
    {
        // Row and column are not range-checked separately: (0, 5) maps to flat index 5, which is
        // cell (1, 1); only a flat index outside 0–15 throws.
        return m[row * 4 + column];
    }

    public void SetCell( int row,  int column,  double val)
    {
        m[row * 4 + column] = val;
    }

    public void AddToCell( int row,  int column,  double val)
    {
        // Accumulates into the cell; SetProduct relies on this after zeroing each cell.
        m[row * 4 + column] += val;
    }

    public void SetIdentity()
    {
        // Clearing first matters because the matrix may hold any earlier values; only the diagonal
        // is then set back to one.
        ClearCells();

        SetCell(0, 0, 1);
        SetCell(1, 1, 1);
        SetCell(2, 2, 1);
        SetCell(3, 3, 1);
    }

    public void ClearCells()
    {
        for (int i = 0; i < 16; ++i)
            m[i] = 0;
    }

    /// <summary>
    /// Computes the inverse of the row-major matrix A into off by Cramer's rule: off receives the
    /// cofactors (the adjugate) and is finally scaled by one over the determinant. A is only read,
    /// so off may be any separate 16-element array.
    /// </summary>
    private static void InvertCells(double[] A, double[] off)
    {
        double det;
        short i;
        double[] vv = new double[12];
        double[] AT = new double[16];

        //Transpose the A matrix
        for (short j = 0; j < 4; ++j)
        {
            // AT holds the transpose so the cofactor formulas below can read it row by row.
            AT[j] = A[j * 4];
            AT[j + 4] = A[j * 4 + 1];
            AT[j + 8] = A[j * 4 + 2];
            AT[j + 12] = A[j * 4 + 3];
        }

        //Pairs for the first 8 cofactors
        vv[0] = AT[10] * AT[15];
        vv[1] = AT[11] * AT[14];
        vv[2] = AT[9] * AT[15];
        vv[3] = AT[11] * AT[13];
        vv[4] = AT[9] * AT[14];
        vv[5] = AT[10] * AT[13];
        vv[6] = AT[8] * AT[15];
        vv[7] = AT[11] * AT[12];
        vv[8] = AT[8] * AT[14];
        vv[9] = AT[10] * AT[12];
        vv[10] = AT[8] * AT[13];
        vv[11] = AT[9] * AT[12];

        // Each off entry is a cofactor: three pair products times elements of AT, minus the three
        // matching ones, giving one 3×3 minor. Pairs from rows 2 and 3 of AT are combined with row
        // 1 for off[0..3] and with row 0 for off[4..7].
        off[0] = vv[0] * AT[5] + vv[3] * AT[6] + vv[4] * AT[7];
        off[0] -= vv[1] * AT[5] + vv[2] * AT[6] + vv[5] * AT[7];
        off[1] = vv[1] * AT[4] + vv[6] * AT[6] + vv[9] * AT[7];
        off[1] -= vv[0] * AT[4] + vv[7] * AT[6] + vv[8] * AT[7];
        off[2] = vv[2] * AT[4] + vv[7] * AT[5] + vv[10] * AT[7];
        off[2] -= vv[3] * AT[4] + vv[6] * AT[5] + vv[11] * AT[7];
        off[3] = vv[5] * AT[4] + vv[8] * AT[5] + vv[11] * AT[6];
        off[3] -= vv[4] * AT[4] + vv[9] * AT[5] + vv[10] * AT[6];
        off[4] = vv[1] * AT[1] + vv[2] * AT[2] + vv[5] * AT[3];
        off[4] -= vv[0] * AT[1] + vv[3] * AT[2] + vv[4] * AT[3];
        off[5] = vv[0] * AT[0] + vv[7] * AT[2] + vv[8] * AT[3];
        off[5] -= vv[1] * AT[0] + vv[6] * AT[2] + vv[9] * AT[3];
        off[6] = vv[3] * AT[0] + vv[6] * AT[1] + vv[11] * AT[3];
        off[6] -= vv[2] * AT[0] + vv[7] * AT[1] + vv[10] * AT[3];
        off[7] = vv[4] * AT[0] + vv[9] * AT[1] + vv[10] * AT[2];
        off[7] -= vv[5] * AT[0] + vv[8] * AT[1] + vv[11] * AT[2];

        //Pairs for the second 8 cofactors
        vv[0] = AT[2] * AT[7];
        // The pairs are rebuilt from rows 0 and 1 of AT and combined with rows 3 and 2 for the
        // last eight cofactors; vv is reused because the first set is no longer needed.
        vv[1] = AT[3] * AT[6];
        vv[2] = AT[1] * AT[7];
        vv[3] = AT[3] * AT[5];
        vv[4] = AT[1] * AT[6];
        vv[5] = AT[2] * AT[5];
        vv[6] = AT[0] * AT[7];
        vv[7] = AT[3] * AT[4];
        vv[8] = AT[0] * AT[6];
        vv[9] = AT[2] * AT[4];
        vv[10] = AT[0] * AT[5];
        vv[11] = AT[1] * AT[4];

        off[8] = vv[0] * AT[13] + vv[3] * AT[14] + vv[4] * AT[15];
        off[8] -= vv[1] * AT[13] + vv[2] * AT[14] + vv[5] * AT[15];
        off[9] = vv[1] * AT[12] + vv[6] * AT[14] + vv[9] * AT[15];
        off[9] -= vv[0] * AT[12] + vv[7] * AT[14] + vv[8] * AT[15];
        off[10] = vv[2] * AT[12] + vv[7] * AT[13] + vv[10] * AT[15];
        off[10] -= vv[3] * AT[12] + vv[6] * AT[13] + vv[11] * AT[15];
        off[11] = vv[5] * AT[12] + vv[8] * AT[13] + vv[11] * AT[14];
        off[11] -= vv[4] * AT[12] + vv[9] * AT[13] + vv[10] * AT[14];
        off[12] = vv[2] * AT[10] + vv[5] * AT[11] + vv[1] * AT[9];
        off[12] -= vv[4] * AT[11] + vv[0] * AT[9] + vv[3] * AT[10];
        off[13] = vv[8] * AT[11] + vv[0] * AT[8] + vv[7] * AT[10];
        off[13] -= vv[6] * AT[10] + vv[9] * AT[11] + vv[1] * AT[8];
        off[14] = vv[6] * AT[9] + vv[11] * AT[11] + vv[3] * AT[8];
        off[14] -= vv[10] * AT[11] + vv[2] * AT[8] + vv[7] * AT[9];
        off[15] = vv[10] * AT[10] + vv[4] * AT[8] + vv[9] * AT[9];
        off[15] -= vv[8] * AT[9] + vv[11] * AT[10] + vv[5] * AT[8];

        // Dotting the first row of AT with the first four cofactors gives the determinant by
        // Laplace expansion.
        det = AT[0] * off[0] + AT[1] * off[1] + AT[2] * off[2] + AT[3] * off[3];
        // A singular matrix has det 0, so this becomes infinity and the products below become
        // infinity or NaN (0 × infinity), which InvertFrom checks for. Example: diag(2, 2, 2, 1)
        // has det 8 and yields diag(0.5, 0.5, 0.5, 1).
        det = 1 / det;
        for (i = 0; i < 16; ++i)
            off[i] *= det;
    }

    /// <summary>
    /// Overwrites this matrix with the inverse of A; A may be this matrix.
    /// </summary>
    public bool InvertFrom(Matrix4 A)
    {
        // The inverse goes to a separate array first, so A may be this matrix and, on failure,
        // this matrix is left unchanged.
        double[] result = new double[16];
        InvertCells(A.m, result);
        // Any NaN or infinite cell means the determinant was zero or a value overflowed; return
        // false without touching the cells.
        for (int i = 0; i < 16; ++i)
            if (double.IsNaN(result[i]) || double.IsInfinity(result[i]))
                return false;
        SetCellsFrom(result);
        return true;
    }

    /// <summary>
    /// Inverts in place; returns false and keeps the current cells when the matrix is singular.
    /// </summary>
    public bool TryInvert()
    {
        return InvertFrom(this);
    }

    private void Swap(int i1, int i2)
    {
        double d = GetCell(i1, i2);
        SetCell(i1, i2, GetCell(i2, i1));
        SetCell(i2, i1, d);
    }

    /// <summary>
    /// Swapping the six pairs above the diagonal with their mirrors transposes the matrix; the
    /// diagonal stays put.
    /// </summary>
    public void Transpose()
    {
        Swap(0, 1);
        Swap(0, 2);
        Swap(0, 3);
        Swap(1, 2);
        Swap(1, 3);
        Swap(2, 3);
    }

    /// <summary>
    /// Reads or writes only row 3, columns 0–2; unlike SetTranslation, the setter keeps every other
    /// cell, so it changes the offset of an existing rotation or scale.
    /// </summary>
    public Vector3 Translation
    {
        get
        {
            return new Vector3(GetCell(3, 0), GetCell(3, 1), GetCell(3, 2));
        }
        set
        {
            SetCell(3, 0, value.x);
            SetCell(3, 1, value.y);
            SetCell(3, 2, value.z);
        }
    }

    /// <summary>
    /// Resets to identity before writing the offset, so any earlier rotation or scale is discarded.
    /// </summary>
    public void SetTranslation(double x, double y, double z)
    {
        SetIdentity();

        this.SetCell(3, 0, x);
        this.SetCell(3, 1, y);
        this.SetCell(3, 2, z);
    }

    public void SetTranslation(Vector3 vec)
    {
        SetTranslation(vec.x, vec.y, vec.z);
    }

    /// <summary>
    /// Post-multiplies by a translation matrix: this becomes this × T, so with row-vector points
    /// the offset is applied after the existing transform. Example: a scale of 2 followed by
    /// Translate(1, 0, 0) maps (1, 0, 0) to (2, 0, 0) and then to (3, 0, 0).
    /// </summary>
    public void Translate(double x, double y, double z)
    {
        Translate(new Vector3(x, y, z));
    }

    public void Translate(Vector3 vec)
    {
        //Start with a translation matrix
        Matrix4 M = new Matrix4();
        M.SetTranslation(vec.x, vec.y, vec.z);

        //Multiply
        this.Multiply(M);
    }

    /// <summary>
    /// Overwrites all cells: identity with x, y, z on the first three diagonal entries.
    /// </summary>
    public void SetScale(double x, double y, double z)
    {
        SetIdentity();

        this.SetCell(0, 0, x);
        this.SetCell(1, 1, y);
        this.SetCell(2, 2, z);
        this.SetCell(3, 3, 1.0f);
    }

    /// <summary>
    /// Widens to double and delegates.
    /// </summary>
    public void SetScale(float x, float y, float z)
    {
        SetScale((double)x, (double)y, (double)z);
    }

    /// <summary>
    /// Like Translate, builds the rotation separately and applies it after the current transform
    /// (this × R); axis 0, 1 or 2 selects X, Y or Z.
    /// </summary>
    public void RotateAxis(UInt32 axis, double angle)
    {
        Matrix4 M = new Matrix4();
        M.SetAxisRotation(axis, angle);

        //Multiply
        this.Multiply(M);
    }

    //Rotation matrix about the X, Y or Z axis
    public void SetAxisRotation(UInt32 axis, double angle)
    {
        double cosAngle;
        double sinAngle;

        if (angle == 0)
        {
            cosAngle = 1;
            sinAngle = 0;
        }
        else
        {
            cosAngle = Math.Cos(angle);
            sinAngle = Math.Sin(angle);
        }

        // Each case writes rows 0–2 completely; an axis other than 0, 1 or 2 matches no case, so
        // those rows keep their old values and only row 3 is reset below.
        switch (axis)
        {
            // For row vectors this gives y' = y cos − z sin and z' = y sin + z cos; at a quarter
            // turn (0, 1, 0) maps to (0, 0, 1).
            case 0:
                //X
                SetCell(0, 0, 1);
                SetCell(0, 1, 0);
                SetCell(0, 2, 0);
                SetCell(0, 3, 0);
                SetCell(1, 0, 0);
                SetCell(1, 1, cosAngle);
                SetCell(1, 2, sinAngle);
                SetCell(1, 3, 0);
                SetCell(2, 0, 0);
                SetCell(2, 1, -sinAngle);
                SetCell(2, 2, cosAngle);
                SetCell(2, 3, 0);
                break;

            // Here x' = x cos + z sin and z' = z cos − x sin; at a quarter turn (0, 0, 1) maps to
            // (1, 0, 0).
            case 1:
                //Y
                SetCell(0, 0, cosAngle);
                SetCell(0, 1, 0);
                SetCell(0, 2, -sinAngle);
                SetCell(0, 3, 0);
                SetCell(1, 0, 0);
                SetCell(1, 1, 1f);
                SetCell(1, 2, 0);
                SetCell(1, 3, 0);
                SetCell(2, 0, sinAngle);
                SetCell(2, 1, 0);
                SetCell(2, 2, cosAngle);
                SetCell(2, 3, 0);
                break;

            // Here x' = x cos − y sin and y' = x sin + y cos; at a quarter turn (1, 0, 0) maps to
            // (0, 1, 0).
            case 2:
                //Z
                SetCell(0, 0, cosAngle);
                SetCell(1, 1, cosAngle);
                SetCell(1, 0, -sinAngle);
                SetCell(0, 1, sinAngle);
                SetCell(2, 2, 1f);
                SetCell(0, 2, 0);
                SetCell(2, 0, 0);
                SetCell(1, 2, 0);
                SetCell(2, 1, 0);
                SetCell(0, 3, 0);
                SetCell(1, 3, 0);
                SetCell(2, 3, 0);
                break;
        }

        // Row 3 is reset so no translation survives from earlier contents.
        SetCell(3, 0, 0);
        SetCell(3, 1, 0);
        SetCell(3, 2, 0);
        SetCell(3, 3, 1f);
    }

    //Arbitrary axis rotation matrix
    public void SetAxisAngle(Vector3 v, double angle)
    {
        // The formula below needs a unit axis; normalizing here means callers need not pass one.
        v.Normalize();

        double c = Math.Cos(angle);
        double s = Math.Sin(angle);
        double omc = 1.0f - c;

        // Rodrigues' rotation formula laid out for row vectors, with the same sign convention as
        // SetAxisRotation: axis (0, 0, 1) matches SetAxisRotation(2, angle). Every cell is
        // written, so earlier contents do not matter.
        SetCell(0, 0, v.x * omc * v.x + c);
        SetCell(0, 1, v.x * omc * v.y + s * v.z);
        SetCell(0, 2, v.x * omc * v.z - s * v.y);
        SetCell(0, 3, 0.0f);

        SetCell(1, 0, v.x * omc * v.y - s * v.z);
        SetCell(1, 1, v.y * omc * v.y + c);
        SetCell(1, 2, v.y * omc * v.z + s * v.x);
        SetCell(1, 3, 0.0f);

        SetCell(2, 0, v.x * omc * v.z + s * v.y);
        SetCell(2, 1, v.y * omc * v.z - s * v.x);
        SetCell(2, 2, v.z * omc * v.z + c);
        SetCell(2, 3, 0.0f);

        SetCell(3, 0, 0.0f);
        SetCell(3, 1, 0.0f);
        SetCell(3, 2, 0.0f);
        SetCell(3, 3, 1.0f);
    }

    public bool ApproximatelyEquals( Matrix4  t,  double tolerance)
    {
        for (int i = 0; i < 4; ++i)
        {
            for (int j = 0; j < 4; ++j)
            {
                // A cell passes when it lies within tolerance of the other, bounds included: with
                // tolerance 0.01, 1.005 against 1.0 passes and 1.02 fails; the first cell outside
                // stops the scan.
                if (GetCell(i, j) < t.GetCell(i, j) - tolerance)
                    return false;
                if (GetCell(i, j) > t.GetCell(i, j) + tolerance)
                    return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Builds scale, then X, Y and Z rotations, then translation, each later one multiplied on the
    /// right, so points are scaled first and translated last. Components at neutral values (scale
    /// 1, angle 0, offset 0) are skipped, and the first non-neutral one overwrites the matrix
    /// instead of multiplying. If every component is neutral, no branch runs and the matrix keeps
    /// its previous contents rather than becoming identity.
    /// </summary>
    public void ComposeTransform(double tx, double ty, double tz, double rx, double ry, double rz, double sx, double sy, double sz)
    {
        // Tracks whether an earlier step has already overwritten the cells.
        bool isSet = false;

        if (sx != 1 || sy != 1 || sz != 1)
        {
            SetScale(sx, sy, sz);
            isSet = true;
        }

        if (rx != 0)
        {
            if (isSet)
            {
                Matrix4 M = new Matrix4();
                M.SetAxisRotation(0, rx);
                Multiply(M);
            }
            else
            {
                SetAxisRotation(0, rx);
                isSet = true;
            }
        }

        if (ry != 0)
        {
            if (isSet)
            {
                Matrix4 M = new Matrix4();
                M.SetAxisRotation(1, ry);
                Multiply(M);
            }
            else
            {
                SetAxisRotation(1, ry);
                isSet = true;
            }
        }

        if (rz != 0)
        {
            if (isSet)
            {
                Matrix4 M = new Matrix4();
                M.SetAxisRotation(2, rz);
                Multiply(M);
            }
            else
            {
                SetAxisRotation(2, rz);
                isSet = true;
            }
        }

        if (tx != 0 || ty != 0 || tz != 0)
        {
            if (isSet)
            {
                Matrix4 M = new Matrix4();
                M.SetTranslation(tx, ty, tz);
                Multiply(M);
            }
            else
            {
                SetTranslation(tx, ty, tz);
            }
        }
    }

    public void ComposeTransform(Vector3 translation, Vector3 rotation, Vector3 scale)
    {
        ComposeTransform(translation.x, translation.y, translation.z, rotation.x, rotation.y, rotation.z, scale.x, scale.y, scale.z);
    }

    /// <summary>
    /// Places the matrix at position and orients it so row 0 is an up vector, row 1 the normalized
    /// direction and row 2 a side vector, all perpendicular; row 3 keeps the translation from
    /// SetTranslation.
    /// </summary>
    public void LookAt(Vector3 position, Vector3 direction)
    {
        SetTranslation(position);

        Vector3 forward = direction;
        forward.Normalize();

        //Pick a helper axis that is not too close to the direction
        Vector3 up = new Vector3(1.0, 0.0, 0.0);
        // The X axis serves as helper unless forward lies within 0.17453293005625406 radians of it
        // in either direction, judged by the absolute dot product against that angle's cosine;
        // then Y is used, since a nearly parallel helper gives a tiny cross product.
        double limit = Math.Cos(0.17453293005625406);
        if (Math.Abs(Vector3.DotProduct(forward, up)) > limit)
            up = new Vector3(0.0, 1.0, 0.0);

        // side is perpendicular to both, and recomputing up as forward × side makes the three axes
        // mutually orthogonal; with forward and side of unit length, up is unit length too.
        Vector3 side = Vector3.CrossProduct(up, forward);
        side.Normalize();
        up = Vector3.CrossProduct(forward, side);

        for (int i = 0; i < 3; i++)
        {
            SetCell(0, i, up[i]);
            SetCell(1, i, forward[i]);
            SetCell(2, i, side[i]);
        }

        SetCell(0, 3, 0);
        SetCell(1, 3, 0);
        SetCell(2, 3, 0);
    }

    /// <summary>
    /// Always builds all five matrices and forms T × RZ × RY × RX × S, the reverse order of
    /// ComposeTransform: with row-vector points the translation is applied first and the scale
    /// last. Every cell is overwritten, even when all arguments are neutral.
    /// </summary>
    public void ComposeOrientedTransform(double tx, double ty, double tz, double rx, double ry, double rz, double sx, double sy, double sz)
    {
        Matrix4 S = new Matrix4();
        Matrix4 RX = new Matrix4();
        Matrix4 RY = new Matrix4();
        Matrix4 RZ = new Matrix4();
        Matrix4 T = new Matrix4();
        Matrix4 TZ = new Matrix4();
        Matrix4 TZY = new Matrix4();
        Matrix4 TZYX = new Matrix4();

        S.SetScale(sx, sy, sz);
        RX.SetAxisRotation(0, rx);
        RY.SetAxisRotation(1, ry);
        RZ.SetAxisRotation(2, rz);
        T.SetTranslation(tx, ty, tz);

        // Separate intermediates are needed because SetProduct throws when its target is one of
        // its operands.
        TZ.SetProduct(T, RZ);
        TZY.SetProduct(TZ, RY);
        TZYX.SetProduct(TZY, RX);
        SetProduct(TZYX, S);
    }

    public void ComposeOrientedTransform(Vector3 translation, Vector3 rotation, Vector3 scale)
    {
        ComposeOrientedTransform(translation.x, translation.y, translation.z, rotation.x, rotation.y, rotation.z, scale.x, scale.y, scale.z);
    }

    /// <summary>
    /// Multiplies the matrix by v as a column vector, each output being one row dotted with the
    /// input, whereas TransformPoint reads down columns; v needs at least four elements and is
    /// overwritten.
    /// </summary>
    public void TransformArray(double[] v)
    {
        // The clone keeps the original values readable while v is overwritten element by element.
        double[] copy = v.Clone() as double[];

        v[0] = GetCell(0, 0) * copy[0] + GetCell(0, 1) * copy[1] + GetCell(0, 2) * copy[2] + GetCell(0, 3) * copy[3];
        v[1] = GetCell(1, 0) * copy[0] + GetCell(1, 1) * copy[1] + GetCell(1, 2) * copy[2] + GetCell(1, 3) * copy[3];
        v[2] = GetCell(2, 0) * copy[0] + GetCell(2, 1) * copy[1] + GetCell(2, 2) * copy[2] + GetCell(2, 3) * copy[3];
        v[3] = GetCell(3, 0) * copy[0] + GetCell(3, 1) * copy[1] + GetCell(3, 2) * copy[2] + GetCell(3, 3) * copy[3];
    }

    //Transform a point, including the translation
    public void TransformPointInPlace(ref Vector3 pIn)
    {
        // The input is kept in a local and passed by value, so writing pIn's fields as output
        // cannot disturb values still to be read.
        var pOut = pIn;
        TransformPoint(out pIn, pOut);
    }

    /// <summary>
    /// Row vector times matrix with an implicit w of 1: rows 0–2 rotate and scale, row 3 adds the
    /// offset, column 3 is ignored and no division by w happens. Example: after SetTranslation(5,
    /// 0, 0), (1, 2, 3) maps to (6, 2, 3).
    /// </summary>
    public void TransformPoint(out Vector3 pOut, Vector3 pIn)
    {
        pOut.x = GetCell(0, 0) * pIn.x + GetCell(1, 0) * pIn.y + GetCell(2, 0) * pIn.z + GetCell(3, 0);
        pOut.y = GetCell(0, 1) * pIn.x + GetCell(1, 1) * pIn.y + GetCell(2, 1) * pIn.z + GetCell(3, 1);
        pOut.z = GetCell(0, 2) * pIn.x + GetCell(1, 2) * pIn.y + GetCell(2, 2) * pIn.z + GetCell(3, 2);
    }

    public void TransformDirectionInPlace(ref Vector3 v)
    {
        Vector3 copy = new Vector3(v);
        TransformDirection(out v, copy);
    }

    public void TransformDirection(
        out Vector3 pOut,
         Vector3 pIn)
    {
        // Same as TransformPoint without row 3, so the translation leaves directions unchanged.
        pOut.x = GetCell(0, 0) * pIn.x + GetCell(1, 0) * pIn.y + GetCell(2, 0) * pIn.z;
        pOut.y = GetCell(0, 1) * pIn.x + GetCell(1, 1) * pIn.y + GetCell(2, 1) * pIn.z;
        pOut.z = GetCell(0, 2) * pIn.x + GetCell(1, 2) * pIn.y + GetCell(2, 2) * pIn.z;
    }

    /// <summary>
    /// Transforms each element in place as a direction, so the translation row is not applied.
    /// </summary>
    public void TransformAll( Vector3[] vs)
    {
        for (int i = 0; i < vs.Length; i++)
        {
            TransformDirectionInPlace(ref vs[i]);
        }
    }

    /// <summary>
    /// Returns 1 only when row 3 is exactly (0, 0, 0, 1), compared without tolerance, else 0. In
    /// this layout row 3 also holds the translation, so any matrix with a nonzero offset returns 0.
    /// </summary>
    public uint IsAffine()
    {
        if (GetCell(3, 0) == 0 && GetCell(3, 1) == 0 && GetCell(3, 2) == 0 && GetCell(3, 3) == 1)
            return 1;

        return 0;
    }

    /// <summary>
    /// Returns A × B in a new matrix, leaving both operands unchanged; with row-vector points A is
    /// applied first.
    /// </summary>
    public static Matrix4 operator *(Matrix4 A, Matrix4 B)
    {
        Matrix4 result = new Matrix4(A);
        result.Multiply(B);
        return result;
    }

    public void Multiply(Matrix4 t)
    {
        // The copy lets SetProduct read the old values while overwriting this matrix and avoids
        // its same-instance check; the result is this × t.
        Matrix4 copy = new Matrix4(this);
        SetProduct(copy, t);
    }

    public void SetProduct(Matrix4 left, Matrix4 right)
    {
        // The product is accumulated straight into this matrix's cells, so an operand that is this
        // instance would be read after being partly overwritten; such calls throw instead.
        if (this == left || this == right)
            throw new FormatException(ResourceStore.GetString(23351));

        // Cell (row, column) is zeroed, then accumulates the sum over k of left(row, k) × right(k,
        // column).
        for (int row = 0; row < 4; row++)
        {
            for (int column = 0; column < 4; column++)
            {
                SetCell(row, column, 0);
                for (int k = 0; k < 4; k++)
                    AddToCell(row, column, left.GetCell(row, k) * right.GetCell(k, column));
            }
        }
    }

    /// <summary>
    /// ReadRow0 to ReadRow2 return the first three entries of a basis row (after LookAt: up,
    /// forward, side); ReadRow3 returns the translation, the same values as the Translation getter.
    /// </summary>
    public void ReadRow0(out Vector3 v)
    {
        v.x = GetCell(0, 0);
        v.y = GetCell(0, 1);
        v.z = GetCell(0, 2);
    }

    public void ReadRow1(out Vector3 v)
    {
        v.x = GetCell(1, 0);
        v.y = GetCell(1, 1);
        v.z = GetCell(1, 2);
    }

    public void ReadRow2(out Vector3 v)
    {
        v.x = GetCell(2, 0);
        v.y = GetCell(2, 1);
        v.z = GetCell(2, 2);
    }

    public void ReadRow3(out Vector3 v)
    {
        v.x = GetCell(3, 0);
        v.y = GetCell(3, 1);
        v.z = GetCell(3, 2);
    }

    /// <summary>
    /// Copies the values rather than sharing other's array, so the two stay independent.
    /// </summary>
    public void CopyFrom(Matrix4 other)
    {
        SetCellsFrom(other.GetCells());
    }

    public void SetCellsFrom(double[] values)
    {
        for (int i = 0; i < 16; ++i)
            m[i] = values[i];
    }

    /// <summary>
    /// Arguments are in row-major order: mRC is row R, column C, so m30–m32 are the translation.
    /// </summary>
    public void SetAllCells(double m00, double m01, double m02, double m03, double m10, double m11, double m12, double m13, double m20, double m21, double m22, double m23, double m30, double m31, double m32, double m33)
    {
        int i = 0;
        m[i++] = m00;
        m[i++] = m01;
        m[i++] = m02;
        m[i++] = m03;
        m[i++] = m10;
        m[i++] = m11;
        m[i++] = m12;
        m[i++] = m13;
        m[i++] = m20;
        m[i++] = m21;
        m[i++] = m22;
        m[i++] = m23;
        m[i++] = m30;
        m[i++] = m31;
        m[i++] = m32;
        m[i++] = m33;
    }

    public void SetAllCells(float m00, float m01, float m02, float m03, float m10, float m11, float m12, float m13, float m20, float m21, float m22, float m23, float m30, float m31, float m32, float m33)
    {
        SetAllCells((double)m00, (double)m01, (double)m02, (double)m03, (double)m10, (double)m11, (double)m12, (double)m13, (double)m20, (double)m21, (double)m22, (double)m23, (double)m30, (double)m31, (double)m32, (double)m33);
    }

    /// <summary>
    /// Returns the internal array itself, not a copy: writes to it change this matrix.
    /// </summary>
    public double[] GetCells()
    {
        return m;
    }

    public override string ToString()
    {
        // The text is a resource prefix, then all 16 cells in row-major order, each followed by a
        // resource separator, then a resource suffix.
        string text = ResourceStore.GetString(23799);
        for (int i = 0; i < 16; i++)
        {
            text = text + this[i].ToString() + ResourceStore.GetString(23747);
        }
        text += ResourceStore.GetString(23748);
        return text;
    }

};
