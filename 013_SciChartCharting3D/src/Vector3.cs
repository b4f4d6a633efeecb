using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D
{
    /// <summary>
    /// A point or size in the 3D world: an engine vector with X, Y and Z properties, so it can be
    /// handed to the engine as it is. It owns its native vector, so dispose it when done.
    /// </summary>
    public class Vector3 : SELLAVEXVector3
    {
        public Vector3()
        {
        }

        public Vector3(float x, float y, float z) : base(x, y, z)
        {
        }

        /// <summary>
        /// A new vector at the origin each time.
        /// </summary>
        public static Vector3 Zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public float X
        {
            get { return x; }
            set { x = value; }
        }

        public float Y
        {
            get { return y; }
            set { y = value; }
        }

        public float Z
        {
            get { return z; }
            set { z = value; }
        }
    }
}
