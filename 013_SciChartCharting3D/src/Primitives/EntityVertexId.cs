/*
 * Sequential pair of uints naming an entity and a vertex within it, eight bytes in all.
 */
namespace SciChart.Charting3D.Primitives
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential)]
    public struct EntityVertexId
    {
        public uint EntityId;
        public uint VertexId;
    }
}
