/*
 * Provides a 4x4 matrix of doubles for 3D transforms, and an axis-aligned bounding box whose
 * corners are KCC values. Matrix4x4 stores its entries row-major and treats KCC points as row
 * vectors, with the translation in row 3. For that reason Translate, Rotate and Compose each build
 * a temporary matrix and right-multiply it, so the new step is applied after the existing
 * transform. The two-operand Multiply refuses to write into one of its own operands, so the
 * one-operand form and ComposeReversed first copy or use separate intermediates. A BoundingBox
 * never changes after construction, and Transform, Union, Add and Intersection all return new
 * boxes that pass through the constructor's min/max check.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace A
{
    internal class Matrix4x4
    {
        /// <summary>
        /// Sixteen entries in row-major order: entry (row, column) lives at row*4+column, so row 3,
        /// columns 0–2, hold the translation read by Transform and Translation.
        /// </summary>
        double[] values = new double[16]; 
        /// <summary>
        /// New C# arrays start all zero, so setting the four diagonal entries is enough to make an
        /// identity matrix.
        /// </summary>
        public Matrix4x4()
        {
            Set(0, 0, 1);
            Set(1, 1, 1);
            Set(2, 2, 1);
            Set(3, 3, 1);
        }
        /// <summary>
        /// Copies element by element into this instance's own array, so later changes to either
        /// matrix do not affect the other.
        /// </summary>
        public Matrix4x4(Matrix4x4 source)
        {
            for (int i = 0;
                i < 16; i++)
            {
                this.values[i] = source.values[i];
            }
        }
        /// <summary>
        /// Copies the first 16 elements of the array; a shorter array throws when SetValues indexes
        /// past its end.
        /// </summary>
        public Matrix4x4(double[] source)
        {
            SetValues(source);
        }
        /// <summary>
        /// Flat access in row-major order: index 5 is row 1, column 1, and index 12 is row 3,
        /// column 0.
        /// </summary>
        public double this[int index]
        {
            get
            {
                return this.values[index];
            }
            set
            {
                this.values[index] = value;
            }
        }
        public double this[int row, int column]
        {
            get
            {
                return Get(row, column);
            }
            set
            {
                Set(row, column, value);
            }
        }
        /// <summary>
        /// Only the array's own bounds are checked: (1, 4) maps to index 8 and reads row 2, column
        /// 0, while only a flat index outside 0–15 throws.
        /// </summary>
        public double Get(int row, int column)
        {
            return this.values[row * 4 + column];
        }
        public void Set(int row, int column, double value)
        {
            this.values[row * 4 + column] = value;
        }
        /// <summary>
        /// Multiply uses this to accumulate products into an entry it has just zeroed.
        /// </summary>
        public void Add(int row, int column, double value)
        {
            this.values[row * 4 + column] += value;
        }
        /// <summary>
        /// Unlike the constructor, this overwrites existing contents, so Clear must run first to
        /// wipe the off-diagonal entries.
        /// </summary>
        public void SetIdentity()
        {
            Clear();
            Set(0, 0, 1);
            Set(1, 1, 1);
            Set(2, 2, 1);
            Set(3, 3, 1);
        }
        public void Clear()
        {
            for (int i = 0; i < 16; i++)
            {
                values[i] = 0;
            }
        }
        /// <summary>
        /// Inverts by cofactors. src receives the transpose of source. tmp first holds 2x2 products
        /// of the lower two rows of src for the first eight cofactors, then products of the upper
        /// two rows for the last eight. Every cofactor is finally scaled by one over the
        /// determinant. source and result are separate arrays, so reads and writes never overlap.
        /// </summary>
        static void InvertArray(double[] source,
         double[] result)
        {
            double[] tmp = new double[12];
            double[] src = new double[16];
            double det;
            // Each pass copies one row of source into one column of src.
            for (int i = 0; i < 4; i++)
            {
                src[i] = source[i * 4];
                src[i + 4] = source[i * 4 + 1];
                src[i + 8] = source[i * 4 + 2];
                src[i + 12] = source[i * 4 + 3];
            }
            tmp[0] = src[10] * src[15];
            tmp[1] = src[11] * src[14];
            tmp[2] = src[9] *
             src[15];
            tmp[3] = src[11] * src[13];
            tmp[4] = src[9] * src[14];
            tmp[5] = src[10] * src[13];
            tmp[6] = src[8] * src[15];
            tmp[7] = src[11] * src[12];
            tmp[8] = src[8] * src[14];
            tmp[9] = src[10] * src[12];
            tmp[10] = src[8] * src[13];
            tmp[11] = src[9] * src[12];
            result[0] = tmp[0] * src[5] + tmp[3] * src[6] + tmp[4] * src[7];
            result[0] -= tmp[1] * src[5] + tmp[2] * src[6] + tmp[5] * src[7];
            result[1] = tmp[1] * src[4] + tmp[6] * src[6] + tmp[9] * src[7];
            result[1] -= tmp[0] * src[4] + tmp[7] * src[6] + tmp[8] * src[7];
            result[2] = tmp[2] * src[4] + tmp[7] * src[5] + tmp[10] * src[7];
            result[2] -= tmp[3] * src[4] + tmp[6] * src[5] + tmp[11] * src[7];
            result[3] = tmp[5] * src[4] + tmp[8] * src[5] + tmp[11] * src[6];
            result[3] -= tmp[4] * src[4] + tmp[9] * src[5] + tmp[10] * src[6];
            result[4] = tmp[1] * src[1] + tmp[2] * src[2] + tmp[5] * src[3];
            result[4] -= tmp[0] * src[1] + tmp[3] * src[2] + tmp[4] * src[3];
            result[5] = tmp[0] * src[0] + tmp[7] * src[2] + tmp[8] * src[3];
            result[5] -= tmp[1] * src[0] + tmp[6] * src[2] + tmp[9] * src[3];
            result[6] = tmp[3] * src[0] + tmp[6] * src[1] + tmp[11] * src[3];
            result[6] -= tmp[2] * src[0] + tmp[7] * src[1] + tmp[10] * src[3];
            result[7] = tmp[4] * src[0] + tmp[9] * src[1] + tmp[10] * src[2];
            result[7] -= tmp[5] * src[0] + tmp[8] * src[1] + tmp[11] * src[2];
            tmp[0] = src[2] * src[7];
            tmp[1] = src[3] * src[6];
            tmp[2] = src[1] * src[7];
            tmp[3] = src[3] * src[5];
            tmp[4] = src[1] * src[6];
            tmp[5] = src[2] * src[5];
            tmp[6] = src[0] * src[7];
            tmp[7] = src[3] * src[4];
            tmp[8] = src[0] * src[6];
            tmp[9] = src[2] * src[4];
            tmp[10] = src[0] * src[5];
            tmp[11] = src[1] * src[4];
            result[8] = tmp[0] * src[13] + tmp[3] * src[14] + tmp[4] * src[15];
            result[8] -= tmp[1] * src[13] + tmp[2] * src[14] + tmp[5] * src[15];
            result[9] = tmp[1] * src[12] + tmp[6] * src[14] + tmp[9] * src[15];
            result[9] -= tmp[0] * src[12] + tmp[7] * src[14] + tmp[8] * src[15];
            result[10] = tmp[2] * src[12] + tmp[7] * src[13] + tmp[10] * src[15];
            result[10] -= tmp[3] * src[12] + tmp[6] * src[13] + tmp[11] * src[15];
            result[11] = tmp[5] * src[12] + tmp[8] * src[13] + tmp[11] * src[14];
            result[11] -= tmp[4] * src[12] + tmp[9] * src[13] + tmp[10] * src[14];
            result[12] = tmp[2] * src[10] + tmp[5] * src[11] + tmp[1] * src[9];
            result[12] -= tmp[4] * src[11] + tmp[0] * src[9] + tmp[3] * src[10];
            result[13] = tmp[8] * src[11] + tmp[0] * src[8] + tmp[7] * src[10];
            result[13] -= tmp[6] * src[10] + tmp[9] * src[11] + tmp[1] * src[8];
            result[14] = tmp[6] * src[9] + tmp[11] * src[11] + tmp[3] * src[8];
            result[14] -= tmp[10] * src[11] + tmp[2] * src[8] + tmp[7] * src[9];
            result[15] = tmp[10] * src[10] + tmp[4] * src[8] + tmp[9] * src[9];
            result[15] -= tmp[8] * src[9] + tmp[11] * src[10] + tmp[5] * src[8];
            // Expands the determinant along the first row of src, reusing the four cofactors
            // already stored in result[0..3].
            det = src[0] * result[0] + src[1] * result[1] + src[2] * result[2] + src[3] * result[3];
            // A singular matrix gives det 0, so this becomes infinity and the scaled entries turn
            // infinite or NaN (0 times infinity). SetInverse checks for exactly those values.
            det = 1 / det;
            for (int i = 0; i < 16; i++)
                result[i] = result[i] * det;
        }
        /// <summary>
        /// Returns false, leaving this unchanged, when the source is not invertible.
        /// </summary>
        public bool SetInverse(Matrix4x4 source)
        {
            // Inverting into a scratch array keeps this matrix intact until every entry is known
            // to be finite. It also lets Invert pass this as the source.
            double[] result = new double[16];
            InvertArray(source.values, result);
            for (int i = 0; i < 16; i++)
                if (double.IsNaN(result[i]) || double.IsInfinity(result[i]))
                    return false;
            Array.Copy(result, values, 16);
            return true;
        }
        /// <summary>
        /// Returns the same flag as SetInverse; on false the matrix keeps its old values.
        /// </summary>
        public bool Invert()
        {
            return SetInverse(this);
        }
        /// <summary>
        /// Exchanges an entry with its mirror across the diagonal; when row equals column nothing
        /// changes.
        /// </summary>
        void Swap(int row, int column)
        {
            double value = Get(row, column);
            Set(row, column, Get(column, row));
            Set(column, row, value);
        }
        /// <summary>
        /// The six calls cover every pair above the diagonal exactly once, so the diagonal stays
        /// put and the transpose is done in place.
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
        /// Reads and writes only row 3, columns 0–2; the setter leaves the rest of the matrix,
        /// including the rotation part, alone.
        /// </summary>
        public KCC Translation
        {
            get
            {
                return new KCC(Get(3, 0), Get(3, 1), Get(3, 2));
            }
            set
            {
                Set(3, 0, value.D);
                Set(3, 1, value.I);
                Set(3, 2, value.J);
            }
        }
        /// <summary>
        /// Replaces the whole matrix with a pure translation: identity plus (x, y, z) in row 3.
        /// Translate, by contrast, combines the offset with the current contents.
        /// </summary>
        public void SetTranslation(double x, double y, double z)
        {
            Clear();
            for (int i = 0; i < 4; i++)
            {
                Set(i, i, 1);
            }
            Set(3, 0, x);
            Set(3, 1, y);
            Set(3, 2, z);
        }
        public void SetTranslation(KCC offset)
        {
            SetTranslation(offset.D, offset.I, offset.J);
        }
        public void Translate(double x, double y, double z)
        {
            Translate(new KCC(x, y, z));
        }
        /// <summary>
        /// Right-multiplies, so with points transformed as rows the offset is applied after the
        /// existing transform. Example: identity translated by (1,0,0) and then by (0,2,0) ends
        /// with row 3 = (1,2,0).
        /// </summary>
        public void Translate(KCC offset)
        {
            Matrix4x4 translation = new Matrix4x4();
            translation.SetTranslation(offset.D, offset.I, offset.J);
            Multiply(translation);
        }
        public void SetScale(float x, float y, float z)
        {
            SetScale((double)x, (double)y, (double)z);
        }
        /// <summary>
        /// Replaces the whole matrix, discarding any previous translation or rotation.
        /// </summary>
        public void SetScale(double x, double y, double z)
        {
            Clear();
            Set(0, 0, x);
            Set(1, 1, y);
            Set(2, 2, z);
            Set(3, 3, 1);
        }
        /// <summary>
        /// Like Translate, this multiplies on the right, so the rotation is applied after the
        /// current transform.
        /// </summary>
        public void Rotate(uint axis,
         double angle)
        {
            Matrix4x4 rotation = new Matrix4x4();
            rotation.SetRotation(axis, angle);
            Multiply(rotation);
        }
        /// <summary>
        /// Axes 0, 1 and 2 fill the first three rows. For any other value no case matches, so those
        /// rows keep what they held while row 3 is still reset. Angles are in radians, as passed to
        /// Math.Cos and Math.Sin. Example for axis 2 at π/2: c is about 0 and s is 1, row 0 becomes
        /// (0,1,0) and row 1 becomes (−1,0,0), so TransformNormal maps (1,0,0) to about (0,1,0).
        /// </summary>
        public void SetRotation(uint axis,
         double angle)
        {
            double c, s;
            // For a zero angle c and s are set to exactly 1 and 0, giving an exact identity block
            // with no rounding.
            if (angle != 0.0)
            {
                c = Math.Cos(angle);
                s = Math.Sin(angle);
            }
            else
            {
                c = 1;
                s = 0;
            }
            switch (axis)
            {
                case 0:
                    Set(0, 0, 1);
                    Set(0, 1, 0);
                    Set(0, 2, 0);
                    Set(0, 3, 0);
                    Set(1, 0, 0);
                    Set(1, 1, c);
                    Set(1, 2, s);
                    Set(1, 3, 0);
                    Set(2, 0, 0);
                    Set(2, 1, -s);
                    Set(2, 2, c);
                    Set(2, 3, 0);
                    break;
                case 1:
                    Set(0, 0, c);
                    Set(0, 1, 0);
                    Set(0, 2, -s);
                    Set(0, 3, 0);
                    Set(1, 0, 0);
                    Set(1, 1, 1);
                    Set(1, 2, 0);
                    Set(1, 3, 0);
                    Set(2, 0, s);
                    Set(2, 1, 0);
                    Set(2, 2, c);
                    Set(2, 3, 0);
                    break;
                case 2:
                    Set(0, 0, c);
                    Set(0, 1, s);
                    Set(0, 2, 0);
                    Set(0, 3, 0);
                    Set(1, 0, -s);
                    Set(1, 1, c);
                    Set(1, 2, 0);
                    Set(1, 3, 0);
                    Set(2, 0, 0);
                    Set(2, 1, 0);
                    Set(2, 2, 1);
                    Set(2, 3, 0);
                    break;
            }
            Set(3, 0, 0);
            Set(3, 1, 0);
            Set(3, 2, 0);
            Set(3, 3, 1);
        }
        /// <summary>
        /// Rotates about an arbitrary axis by angle radians. JB is called on the local copy of axis
        /// before its components are used, so the caller's value is untouched. All 16 entries are
        /// written, so earlier contents never leak through.
        /// </summary>
        public void SetRotation(KCC axis, double angle)
        {
            axis.JB();
            double c = Math.Cos(angle);
            double s = Math.Sin(angle);
            // t is 1 − cos; at angle 0 it is 0 and the block reduces to identity.
            double t = 1 - c;
            values[0] = t * axis.D * axis.D + c;
            values[4] = t * axis.D * axis.I - s * axis.J;
            values[8] = t * axis.D * axis.J + s * axis.I;
            values[12] = 0;
            values[1] = t * axis.D * axis.I + s * axis.J;
            values[5] = t * axis.I * axis.I + c;
            values[9] = t * axis.I * axis.J - s * axis.D;
            values[13] = 0;
            values[2] = t * axis.D * axis.J - s * axis.I;
            values[6] = t * axis.I * axis.J + s * axis.D;
            values[10] = t * axis.J * axis.J + c;
            values[14] = 0;
            values[3] = 0;
            values[7] = 0;
            values[11] = 0;
            values[15] = 1;
        }
        /// <summary>
        /// Each entry must lie in the closed range other ± tolerance, and the first entry outside
        /// it ends the scan. A NaN entry fails neither comparison, so it never causes false.
        /// </summary>
        public bool NearlyEquals(Matrix4x4 other, double tolerance)
        {
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 4; column++)
                    if ((Get(row, column) < other.Get(row, column) - tolerance) ||
                        (Get(row, column) > other.Get(row, column) + tolerance))
                        return false;
            return true;
        }
        /// <summary>
        /// Applies scale, then the X, Y and Z rotations, then translation, each later step
        /// right-multiplied onto the earlier ones. Points are therefore scaled first and translated
        /// last, and components at their neutral value are skipped. Example: sx 2 and tx 5, all
        /// else neutral, gives SetScale(2,1,1) followed by a translation step, so Transform maps
        /// (1,0,0) to (7,0,0).
        /// </summary>
        public void Compose(double tx, double ty,
         double tz, double rx,
         double ry, double rz, double sx, double sy, double sz)
        {
            // Tracks whether this matrix has been overwritten yet. The first active step must
            // replace the old contents through its Set method instead of multiplying into them.
            bool composed = (false);
            if ((sx != 1.0) || (sy != 1.0) || (sz != 1.0))
            {
                SetScale(sx, sy, sz);
                composed = true;
            }
            if (rx != 0.0)
            {
                if (composed)
                {
                    Matrix4x4 step = new Matrix4x4();
                    step.SetRotation(0, rx);
                    Multiply(step);
                }
                else
                {
                    SetRotation(0, rx);
                    composed = true;
                }
            }
            if (ry != 0.0)
            {
                if (composed)
                {
                    Matrix4x4 step = new Matrix4x4();
                    step.SetRotation(1, ry);
                    Multiply(step);
                }
                else
                {
                    SetRotation(1, ry);
                    composed = true;
                }
            }
            if (rz != 0.0)
            {
                if (composed)
                {
                    Matrix4x4 step = new Matrix4x4();
                    step.SetRotation(2, rz);
                    Multiply(step);
                }
                else
                {
                    SetRotation(2, rz);
                    composed = true;
                }
            }
            if ((tx != 0.0) || (ty != 0.0) || (tz != 0.0))
            {
                if (composed)
                {
                    Matrix4x4 step = new Matrix4x4();
                    step.SetTranslation(tx, ty, tz);
                    Multiply(step);
                }
                else
                {
                    SetTranslation(tx, ty, tz);
                    composed = true;
                }
            }
            // When every argument is neutral nothing has been written, so without this reset the
            // old contents would survive.
            if (!composed)
                this.SetIdentity();
        }
        public void Compose(KCC translation, KCC rotation,
         KCC scale)
        {
            Compose(translation.D, translation.I, translation.J,
             rotation.D, rotation.I, rotation.J,
             scale.D, scale.I, scale.J);
        }
        /// <summary>
        /// Builds a frame whose rows 0, 1 and 2 are right, up and forward. Row 3 holds position and
        /// comes only from the first SetTranslation call.
        /// </summary>
        public void SetFromDirection(KCC position, KCC direction)
        {
            SetTranslation(position);
            KCC up = direction;
            up.JB();
            KCC right = new KCC(1, 0, 0);
            // Ten degrees converted to radians, so limit is cos 10°, about 0.985.
            double limit = Math.Cos(((2.0 *
             Math.PI) / 360.0) * 10.0);
            // When the magnitude of VB of up and (1,0,0) exceeds the limit, (0,1,0) is used as the
            // reference instead.
            if (Math.Abs(KCC.VB(up, right)) > limit)
                right = new KCC(0, 1, 0);
            // forward is derived from right and up and passed through JB, then right is recomputed
            // from up and forward. The first choice of right therefore serves only as a reference.
            KCC forward = KCC.WB(right, up);
            forward.JB();
            right = KCC.WB(up, forward);
            for (int i = 0; i < 3; i++)
            {
                Set(0, i, right[i]);
                Set(1, i, up[i]);
                Set(2, i, forward[i]);
            }
            Set(0, 3, 0);
            Set(1, 3, 0);
            Set(2, 3, 0);
        }
        /// <summary>
        /// Always builds all five factors, neutral or not, and stores translation × Rz × Ry × Rx ×
        /// scale. That is the reverse of Compose's order, so for row-vector points the translation
        /// acts first and the scale last.
        /// </summary>
        public void ComposeReversed(double tx, double ty,
         double tz, double rx,
         double ry, double rz, double sx, double sy, double sz)
        {
            Matrix4x4 scale = new Matrix4x4();
            Matrix4x4 rotationX = new Matrix4x4();
            Matrix4x4 rotationY = new Matrix4x4();
            Matrix4x4 rotationZ = new Matrix4x4();
            Matrix4x4 translation = new Matrix4x4();
            // Intermediate products go into separate matrices because Multiply(left, right) throws
            // when the target is one of its inputs.
            Matrix4x4 step1 = new Matrix4x4();
            Matrix4x4 step2 = new Matrix4x4();
            Matrix4x4 step3 = new Matrix4x4();
            scale.SetScale(sx, sy, sz);
            rotationX.SetRotation(0, rx);
            rotationY.SetRotation(1, ry);
            rotationZ.SetRotation(2, rz);
            translation.SetTranslation(tx, ty, tz);
            step1.Multiply(translation, rotationZ);
            step2.Multiply(step1, rotationY);
            step3.Multiply(step2, rotationX);
            Multiply(step3, scale);
        }
        public void ComposeReversed(KCC translation, KCC rotation, KCC scale)
        {
            ComposeReversed(translation.D, translation.I, translation.J, rotation.D,
             rotation.I, rotation.J,
             scale.D, scale.I, scale.J);
        }
        /// <summary>
        /// Treats the array as a column of four values: output element i is matrix row i dotted
        /// with the input. Unlike the KCC overloads, this applies the matrix from the left, so the
        /// translation row only affects vector[3]. The array needs at least four elements.
        /// </summary>
        public void Transform(double[] vector)
        {
            // Each output needs all four original inputs, so they are read from a copy while the
            // array is being overwritten.
            double[] copy = (double[])vector.Clone();
            vector[0] = Get(0,
             0) * copy[0] + Get(0, 1) * copy[1] + Get(0, 2) * copy[2] + Get(0, 3) * copy[3];
            vector[1] = Get(1,
             0) * copy[0] + Get(1, 1) * copy[1] + Get(1, 2) * copy[2] + Get(1, 3) * copy[3];
            vector[2] = Get(2,
             0) * copy[0] + Get(2, 1) * copy[1] + Get(2, 2) * copy[2] + Get(2, 3) * copy[3];
            vector[3] = Get(3,
             0) * copy[0] + Get(3, 1) * copy[1] + Get(3, 2) * copy[2] + Get(3, 3) * copy[3];
        }
        /// <summary>
        /// The copy lets the out parameter overwrite point without losing the input.
        /// </summary>
        public void Transform(ref KCC point)
        {
            KCC copy = point;
            Transform(out point, copy);

        }
        /// <summary>
        /// Treats point as a row vector with w = 1: the upper 3x3 block is applied and row 3 is
        /// added. Column 3 is ignored and there is no division by w. Example: after
        /// SetTranslation(1, 2, 3), the point (0,0,0) becomes (1,2,3).
        /// </summary>
        public void Transform(out KCC result, KCC point)
        {
            TransformNormal(out result, point);
            result.D += Get(3, 0);
            result.I += Get(3, 1);
            result.J += Get(3, 2);
        }
        public void TransformNormal(ref KCC vector)
        {
            KCC copy = new KCC(vector);
            TransformNormal(out vector, copy);
        }
        /// <summary>
        /// Multiplies the row vector by the upper 3x3 block, so each result component is one column
        /// dotted with vector. Row 3 is never read, so directions ignore translation.
        /// </summary>
        public void TransformNormal(out KCC result, KCC vector)
        {
            result.D = Get(0, 0) * vector.D + Get(1, 0) * vector.I + Get(2, 0) *
             vector.J;
            result.I = Get(0, 1) * vector.D + Get(1, 1) * vector.I + Get(2, 1) *
             vector.J;
            result.J = Get(0, 2) * vector.D + Get(1, 2) * vector.I + Get(2, 2) *
            vector.J;
        }
        /// <summary>
        /// Transforms each element in place through a reference to its array slot.
        /// </summary>
        public void TransformNormal(KCC[] vectors)
        {
            for (int i = 0; i < vectors.Length; i++)
            {
                TransformNormal(ref vectors[i]);
            }
        }
        /// <summary>
        /// Returns 1 when row 3 is exactly (0, 0, 0, 1) and 0 otherwise. The comparison is exact,
        /// so a tiny rounding residue counts as translation.
        /// </summary>
        public uint HasNoTranslation()
        {
            if ((Get(3, 0) == 0) && (Get(3,
             1) == 0) && (Get(3, 2) == 0) && (Get(3, 3) == 1))
                return (1);
            return (0);
        }
        /// <summary>
        /// Works on a copy of left, so neither operand changes; the result is left × right.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static Matrix4x4 Product(
         Matrix4x4 left, Matrix4x4 right)
        {
            Matrix4x4 result = new Matrix4x4(left);
            result.Multiply(right);
            return result;
        }
        /// <summary>
        /// The two-argument form rejects this as an operand, so the current values are copied
        /// first. The result is the old this × other.
        /// </summary>
        public void Multiply(Matrix4x4 other)
        {
            Matrix4x4 copy = new Matrix4x4(this);
            Multiply(copy, other);
        }
        /// <summary>
        /// The check is by reference. Each entry is written while the inputs are still being read,
        /// so an aliased target would feed half-updated values back in. Entry (row, column) is
        /// left's row dotted with right's column.
        /// </summary>
        public void Multiply(Matrix4x4 left, Matrix4x4 right)
        {
            if ((this == left) || (this == right))
            {
                throw new System.FormatException("Neither of the input parameters can be the same Matrix as this.");
            }
            else
            {
                for (int row = 0;
                    row < 4; row++)
                {
                    for (int column = 0; column <
                     4; column++)
                    {
                        Set(row, column, 0);
                        for (int i = 0; i < 4; i++)
                        {
                            Add(row, column, left.Get(row, i) * right.Get(i, column));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads row 0, columns 0–2. GetYAxis and GetZAxis read rows 1 and 2 the same way, and
        /// GetTranslation reads row 3.
        /// </summary>
        public void GetXAxis(out KCC result)
        {
            result.D = Get(0, 0);
            result.I = Get(0, 1);
            result.J = Get(0, 2);
        }
        public void GetYAxis(out KCC result)
        {
            result.D = Get(1, 0);
            result.I = Get(1, 1);
            result.J = Get(1, 2);
        }
        public void GetZAxis(out KCC result)
        {
            result.D = Get(2, 0);
            result.I = Get(2, 1);
            result.J = Get(2, 2);
        }
        public void GetTranslation(out KCC result)
        {
            result.D = Get(3, 0);
            result.I = Get(3, 1);
            result.J = Get(3, 2);
        }
        /// <summary>
        /// Passes source's own array; when source is this, the copy leaves the matrix unchanged.
        /// </summary>
        public void SetValues(Matrix4x4 source)
        {
            SetValues(source.GetValues());
        }
        public void SetValues(double[] source)
        {
            for (int i = 0; i < 16; i++)
            {
                this.values[i] = source[i];
            }
        }
        public void SetValues(double m0, double m1,
         double m2, double m3,
         double m4, double m5, double m6, double m7, double m8, double m9, double m10, double m11,
         double m12, double m13,
         double m14, double m15)
        {
            int index = 0;
            this.values[index++] = m0;
            this.values[index++] = m1;
            this.values[index++] = m2;
            this.values[index++] = m3;
            this.values[index++] = m4;
            this.values[index++] = m5;
            this.values[index++] = m6;
            this.values[index++] = m7;
            this.values[index++] = m8;
            this.values[index++] = m9;
            this.values[index++] = m10;
            this.values[index++] = m11;
            this.values[index++] = m12;
            this.values[index++] = m13;
            this.values[index++] = m14;
            this.values[index++] = m15;
        }
        public void SetValues(float m0, float m1,
         float m2, float m3,
         float m4, float m5, float m6, float m7, float m8, float m9, float m10, float m11,
         float m12, float m13,
         float m14, float m15)
        {
            SetValues((double)m0, (double)m1, (double)m2, (double)m3, (double)m4, (double)m5, (double)m6, (double)m7,
             (double)m8, (double)m9, (double)m10, (double)m11, (double)m12, (double)m13, (double)m14, (double)m15);
        }
        /// <summary>
        /// Returns the internal array itself, not a copy, so writing into it changes this matrix.
        /// </summary>
        public double[] GetValues()
        {
            return values;
        }
        /// <summary>
        /// Every entry is followed by ", ", including the last one, before the closing parenthesis.
        /// </summary>
        public override string ToString()
        {
            string text = "Matrix4x4 (";
            for (int i = 0; i < 16; i++)
            {
                text += (this[i]).ToString() + ", ";
            }
            text += ")";
            return text;
        }
    }
    /// <summary>
    /// Axis-aligned box given by its min and max corners. They are assigned only in the
    /// constructor, so the cached volume and surface area cannot go stale.
    /// </summary>
    internal class BoundingBox
    {
        KCC min;
        KCC max;
        /// <summary>
        /// Zero means not yet computed. A box with a zero extent computes zero again, so its values
        /// are recomputed on every call.
        /// </summary>
        double volume;
        double surfaceArea;
        public BoundingBox(KCC
         min, KCC max)
        {
            // Equal components are allowed, so a flat or point-sized box is valid; it throws only
            // when max is below min on some axis.
            if ((max.D < min.D) || (max.I < min.I) || (max.J < min.J))
            {
                throw new System.ArgumentException("All values of min must be less than all values in max.");
            }
            this.min = min;
            this.max = max;
        }
        public KCC Size
        {
            get
            {
                return KCC.IC(Max, Min);
            }
        }
        public double Width
        {
            get
            {
                return Max.D - Min.D;
            }
        }
        public double Height
        {
            get
            {
                return Max.I - Min.I;
            }
        }
        public double Depth
        {
            get
            {
                return Max.J - Min.J;
            }
        }
        /// <summary>
        /// Takes the eight corners, passes them to KCC.DC together with transform, and returns the
        /// smallest axis-aligned box around the results, so a rotated box usually comes back
        /// larger. Corner k takes max on x when bit 2 of k is set, on y for bit 1, and on z for bit
        /// 0.
        /// </summary>
        public BoundingBox Transform(FCC transform)
        {
            KCC[] corners = new KCC[8];
            corners[0] = new KCC(this[0][0],
             this[0][1], this[0][2]);
            corners[1] = new KCC(this[0][0], this[0][1], this[1][2]);
            corners[2] = new KCC(this[0][0], this[1][1],
             this[0][2]);
            corners[3] = new KCC(this[0][0], this[1][1],
             this[1][2]);
            corners[4] = new KCC(this[1][0], this[0][1],
             this[0][2]);
            corners[5] = new KCC(this[1][0],
             this[0][1], this[1][2]);
            corners[6] = new KCC(this[1][0], this[1][1], this[0][2]);
            corners[7] = new KCC(this[1][0], this[1][1],
             this[1][2]);
            KCC.DC(corners, transform);
            // Seeding with the extreme values lets the first corner set both bounds. Each new min
            // then ends at or below the matching new max, so for finite corners the constructor
            // check passes.
            KCC newMin = new KCC(System.Double.MaxValue, System.Double.MaxValue,
             System.Double.MaxValue);
            KCC newMax = new KCC(System.Double.MinValue,
             System.Double.MinValue, System.Double.MinValue);
            for (int i = 0; i < 8; i++)
            {
                newMin.D = Math.Min(newMin.D, corners[i].D);
                newMin.I = Math.Min(newMin.I, corners[i].I);
                newMin.J = Math.Min(newMin.J, corners[i].J);
                newMax.D = Math.Max(newMax.D, corners[i].D);
                newMax.I = Math.Max(newMax.I, corners[i].I);
                newMax.J = Math.Max(newMax.J, corners[i].J);
            }
            return new BoundingBox(newMin, newMax);
        }
        public KCC Min
        {
            get
            {
                return min;
            }
        }
        public KCC Max
        {
            get
            {
                return max;
            }
        }
        public KCC Center
        {
            get
            {
                return KCC.LC(KCC.HC(Min, Max), 2);
            }
        }
        public static double GetTypeId()
        {
            return 132;
        }
        public KCC GetMidpoint()
        {
            return KCC.KC(KCC.HC(Min, Max), 0.5);
        }
        /// <summary>
        /// Example: Min.D 2 and Max.D 6 give 4.
        /// </summary>
        public double GetCenterX()
        {
            return (Min.D + Max.D) * 0.5;
        }
        /// <summary>
        /// Example: extents 2, 3 and 4 give 24, cached on the first call.
        /// </summary>
        public double GetVolume()
        {
            if (volume == 0)
                volume = (Max.D - Min.D) * (Max.I -
                 Min.I) * (Max.J - Min.J);
            return volume;
        }
        /// <summary>
        /// Sums twice the area of each of the three face pairs. Extents 2, 3 and 4 give 16 + 24 +
        /// 12 = 52.
        /// </summary>
        public double GetSurfaceArea()
        {
            if (surfaceArea == 0)
            {
                double xz = (Max.D - Min.D) * (Max.J - Min.J) * 2.0;
                double yz = (Max.I - Min.I) * (Max.J -
                 Min.J) * 2.0;
                double xy = (Max.D - Min.D) * (Max.I - Min.I) * 2.0;
                surfaceArea = xz + yz + xy;
            }
            return surfaceArea;
        }
        /// <summary>
        /// Index 0 is Min and 1 is Max; Transform combines this with KCC indexing to pick each
        /// corner coordinate.
        /// </summary>
        public KCC this[int index]
        {
            get
            {
                if (index == 0)
                    return Min;
                if (index == 1)
                    return Max;
                throw new
                 System.IndexOutOfRangeException();
            }
        }
        /// <summary>
        /// Gives the same result as Union of two boxes: the component-wise smallest min and largest
        /// max.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static BoundingBox Add(BoundingBox first,
         BoundingBox second)
        {
            KCC newMin = new KCC();
            newMin.D = Math.Min(first.Min.D, second.Min.D);
            newMin.I = Math.Min(first.Min.I, second.Min.I);
            newMin.J = Math.Min(first.Min.J, second.Min.J);
            KCC newMax = new KCC();
            newMax.D =
             Math.Max(first.Max.D, second.Max.D);
            newMax.I = Math.Max(first.Max.I, second.Max.I);
            newMax.J = Math.Max(first.Max.J, second.Max.J);
            return new BoundingBox(newMin, newMax);
        }
        public static BoundingBox Union(BoundingBox
         first, BoundingBox second)
        {
            KCC newMin = KCC.T;
            newMin.D = Math.Min(first.Min.D, second.Min.D);
            newMin.I = Math.Min(first.Min.I, second.Min.I);
            newMin.J = Math.Min(first.Min.J, second.Min.J);
            KCC newMax = KCC.T;
            newMax.D = Math.Max(first.Max.D, second.Max.D);
            newMax.I = Math.Max(first.Max.I, second.Max.I);
            newMax.J = Math.Max(first.Max.J, second.Max.J);
            return new BoundingBox(newMin, newMax);
        }
        /// <summary>
        /// Takes the larger min and the smaller max on each axis. Disjoint boxes leave max below
        /// min, so the constructor throws: x ranges [0,1] and [2,3] give min 2 and max 1. Boxes
        /// that only touch yield a flat box.
        /// </summary>
        public static BoundingBox Intersection(BoundingBox first, BoundingBox second)
        {
            KCC newMin =
            KCC.T;
            newMin.D = Math.Max(first.Min.D, second.Min.D);
            newMin.I = Math.Max(first.Min.I, second.Min.I);
            newMin.J = Math.Max(first.Min.J, second.Min.J);
            KCC newMax = KCC.T;
            newMax.D = Math.Min(first.Max.D, second.Max.D);
            newMax.I = Math.Min(first.Max.I, second.Max.I);
            newMax.J = Math.Min(first.Max.J, second.Max.J);
            return new BoundingBox(newMin, newMax);
        }
        /// <summary>
        /// Grows the box just enough to contain point; a point already inside gives a box equal to
        /// the original.
        /// </summary>
        public static BoundingBox Union(BoundingBox box, KCC
         point)
        {
            KCC newMin = KCC.T;
            newMin.D = Math.Min(box.Min.D, point.D);
            newMin.I = Math.Min(box.Min.I, point.I);
            newMin.J = Math.Min(box.Min.J, point.J);
            KCC newMax = KCC.T;
            newMax.D = Math.Max(box.Max.D, point.D);
            newMax.I = Math.Max(box.Max.I, point.I);
            newMax.J = Math.Max(box.Max.J, point.J);
            return new BoundingBox(newMin, newMax);
        }
    }
}
