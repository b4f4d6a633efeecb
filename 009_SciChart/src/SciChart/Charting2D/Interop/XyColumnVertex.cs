using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// Centre, size and packed ARGB colours of one column.
    /// The fields fill exactly 24 bytes, the layout the native side reads.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public struct XyColumnVertex
    {
        [FieldOffset(0)]
        public float X;

        [FieldOffset(4)]
        public float Y;

        [FieldOffset(8)]
        public float Width;

        [FieldOffset(12)]
        public float Height;

        [FieldOffset(16)]
        public uint FillColorArgb;

        [FieldOffset(20)]
        public uint StrokeColorArgb;
    }
}
