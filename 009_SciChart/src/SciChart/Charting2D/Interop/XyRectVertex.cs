using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// Position of one textured rectangle and its packed ARGB colour.
    /// The fields fill exactly 12 bytes, the layout the native side reads.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public struct XyRectVertex
    {
        [FieldOffset(0)]
        public float X;

        [FieldOffset(4)]
        public float Y;

        [FieldOffset(8)]
        public uint ColorArgb;
    }
}
