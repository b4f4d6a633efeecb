using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// Position, packed ARGB colour and texture coordinates of one triangle vertex.
    /// The fields fill exactly 20 bytes, the layout the native side reads.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 20)]
    public struct XyColorTextureVertex
    {
        [FieldOffset(0)]
        public float X;

        [FieldOffset(4)]
        public float Y;

        [FieldOffset(8)]
        public uint ColorArgb;

        [FieldOffset(12)]
        public float U;

        [FieldOffset(16)]
        public float V;
    }
}
