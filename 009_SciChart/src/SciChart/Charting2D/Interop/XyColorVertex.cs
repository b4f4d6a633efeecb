using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// Position and packed ARGB colour of one line vertex.
    /// The fields fill exactly 12 bytes, the layout the native side reads.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public struct XyColorVertex
    {
        [FieldOffset(0)]
        public float X;

        [FieldOffset(4)]
        public float Y;

        [FieldOffset(8)]
        public uint ColorArgb;

        public XyColorVertex(float x, float y, uint colorArgb)
        {
            X = x;
            Y = y;
            ColorArgb = colorArgb;
        }
    }
}
