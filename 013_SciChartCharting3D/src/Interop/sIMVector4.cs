using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    /// <summary>
    /// Represents a four component mathematical vector.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public struct sIMVector4
    {
        /// <summary>
        /// X-coordinate of the vector.
        /// </summary>
        [FieldOffset(0)]
        public float X;

        /// <summary>
        /// Y-coordinate of the vector.
        /// </summary>
        [FieldOffset(4)]
        public float Y;

        /// <summary>
        /// Z-coordinate of the vector.
        /// </summary>
        [FieldOffset(8)]
        public float Z;

        /// <summary>
        /// W-component of the vector.
        /// </summary>
        [FieldOffset(12)]
        public float W;

        /// <summary>
        /// Initializes a new instance of the <see cref = "sIMVector4"/> struct.
        /// </summary>
        /// <remarks>
        /// Creates the vector using the supplied components.
        /// </remarks>
        /// <param name="x">Initial X-component.</param>
        /// <param name="y">Initial Y-component.</param>
        /// <param name="z">Initial Z-component.</param>
        /// <param name="w">Initial W-component.</param>
        public sIMVector4(float x, float y, float z, float w)
        {
            // The components sit at offsets 0, 4, 8 and 12, filling the declared 16 bytes. X, Y
            // and Z use the same offsets as in sIMVector3.
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>
        /// Converts the three component vector into a four component vector by setting the W-component to zero.
        /// </summary>
        /// <param name="rhs">The three component vector to convert.</param>
        /// <returns>Four component vector created from the supplied vector.</returns>
        public static implicit operator sIMVector4(sIMVector3 rhs)
        {
            // Because the conversion is implicit, any sIMVector3 converts without a cast. W is
            // always 0, so (4, 5, 6) becomes (4, 5, 6, 0) and X, Y and Z are unchanged.
            return new sIMVector4
            {
                X = rhs.X,
                Y = rhs.Y,
                Z = rhs.Z,
                W = 0.0f
            };
        }
    }
}
