/*
 * Holds a scale and an offset for X and for Z, as four floats.
 */
namespace SciChart.Charting3D.Primitives
{
    public struct MeshOffsets
    {
        public float fScaleX;
        public float fScaleZ;
        public float fOffsetX;
        public float fOffsetZ;
    }
}
