/*
 * Wraps a 64-bit vertex id in a sequential struct and lists the primitive topologies a mesh can be
 * drawn with, numbered from 1.
 */
namespace SciChart.Charting3D.Primitives
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential)]
    public struct VertexId
    {
        public ulong Id;
    }

    public enum SELLAVEXRenderMode : uint
    {
        TRIANGLES = 1,
        TRIANGLEFAN = 2,
        TRIANGLESTRIP = 3,
        LINESTRIP = 4,
        LINELIST = 5,
        POINTS = 6,
        LINEPATCHLIST = 7,
        TRIPATCHLIST = 8,
        QUADPATCHLIST = 9
    }
}
