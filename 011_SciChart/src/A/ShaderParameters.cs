/*
 * Defines a fixed 112-byte block of shader constants laid out to match a GPU constant buffer: one
 * vector, eight scalars, then four more vectors. Explicit field offsets keep the layout
 * independent of CLR struct layout rules, so the struct can be written byte for byte into a buffer
 * such as DynamicConstantBuffer. ValueEquals compares every field in declaration order and stops
 * at the first difference. Equals(object) delegates to it, and GetHashCode mixes a subset of the
 * fields.
 */
using System.Runtime.InteropServices;
using SharpDX;

namespace A
{
    /// <summary>
    /// 112 bytes is seven 16-byte registers: Vector0 fills the first, Scalar0–Scalar7 the next two,
    /// and Vector1–Vector4 the last four.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 112)]
    internal struct ShaderParameters
    {
        [FieldOffset(0)] public Vector4 Vector0;

        /// <summary>
        /// Scalar0–Scalar3 share the second register at offsets 16–28 and Scalar4–Scalar7 the third
        /// at 32–44; shader-side packing depends on these offsets.
        /// </summary>
        [FieldOffset(16)] public float Scalar0;

        [FieldOffset(20)] public float Scalar1;

        [FieldOffset(24)] public float Scalar2;

        [FieldOffset(28)] public float Scalar3;

        [FieldOffset(32)] public float Scalar4;

        [FieldOffset(36)] public float Scalar5;

        [FieldOffset(40)] public float Scalar6;

        [FieldOffset(44)] public float Scalar7;

        [FieldOffset(48)] public Vector4 Vector1;

        [FieldOffset(64)] public Vector4 Vector2;

        [FieldOffset(80)] public Vector4 Vector3;

        [FieldOffset(96)] public Vector4 Vector4;

        public bool ValueEquals(ShaderParameters other)
        {
            // Uses Equals rather than ==, so NaN fields count as equal to NaN and the comparison
            // is reflexive.
            if (!Vector0.Equals(other.Vector0))
            {
                return false;
            }
            if (!Scalar0.Equals(other.Scalar0))
            {
                return false;
            }
            if (!Scalar1.Equals(other.Scalar1))
            {
                return false;
            }
            if (!Scalar2.Equals(other.Scalar2))
            {
                return false;
            }
            if (!Scalar3.Equals(other.Scalar3))
            {
                return false;
            }
            if (!Scalar4.Equals(other.Scalar4))
            {
                return false;
            }
            if (!Scalar5.Equals(other.Scalar5))
            {
                return false;
            }
            if (!Scalar6.Equals(other.Scalar6))
            {
                return false;
            }
            if (!Scalar7.Equals(other.Scalar7))
            {
                return false;
            }
            if (!Vector1.Equals(other.Vector1))
            {
                return false;
            }
            if (!Vector2.Equals(other.Vector2))
            {
                return false;
            }
            if (!Vector3.Equals(other.Vector3))
            {
                return false;
            }
            return Vector4.Equals(other.Vector4);
        }

        public override int GetHashCode()
        {
            // Hashes only Vector0 and the eight scalars, so values that differ only in
            // Vector1–Vector4 share a hash while ValueEquals still tells them apart.
            return
                ((((((((Vector0.GetHashCode()*397) ^ Scalar0.GetHashCode())*397 ^ Scalar1.GetHashCode())*397 ^
                     Scalar2.GetHashCode())*397 ^ Scalar3.GetHashCode())*397 ^
                   Scalar4.GetHashCode())*397 ^ Scalar5.GetHashCode())*397 ^ Scalar6.GetHashCode())*397 ^ Scalar7.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Rejects boxed values of any other type before unboxing.
            if (!(obj is ShaderParameters))
            {
                return false;
            }
            return ValueEquals((ShaderParameters) obj);
        }
    }
}
