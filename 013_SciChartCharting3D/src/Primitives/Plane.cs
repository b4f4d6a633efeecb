using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Primitives
{
    /// <summary>
    /// A clip plane n.p + d = 0 held by the engine; all zeros stands for no clipping.
    /// </summary>
    public class Plane : SELLAVEXPlane
    {
        public Plane()
        {
        }

        public Plane(float normalX, float normalY, float normalZ, float distance) : base(normalX, normalY, normalZ, distance)
        {
        }

        /// <summary>
        /// Copies the normal and distance of the other plane.
        /// </summary>
        public void Assign(Plane other)
        {
            Assign(other.n.x, other.n.y, other.n.z, other.d);
        }
    }
}
