using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    /// <summary>
    /// A three-dimensional RealVector.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public struct sIMVector3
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
        /// Initializes a new instance of the <see cref = "sIMVector3"/> struct.
        /// </summary>
        /// <remarks>
        /// Creates a three-dimensional RealVector using the supplied coordinates.
        /// </remarks>
        /// <param name="x">Initial X-coordinate.</param>
        /// <param name="y">Initial Y-coordinate.</param>
        /// <param name="z">Initial Z-coordinate.</param>
        public sIMVector3(float x, float y, float z)
        {
            // A struct constructor must assign every field. The three floats sit at offsets 0, 4
            // and 8, filling the declared 12 bytes with no padding.
            X = x;
            Y = y;
            Z = z;
        }
    }
}
