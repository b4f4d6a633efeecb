using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// Position of one sprite, with its fill and stroke colours as packed ARGB.
    /// The fields fill exactly 16 bytes, the layout the native side reads.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public struct XySpriteVertex
    {
        [FieldOffset(0)]
        public float X;

        [FieldOffset(4)]
        public float Y;

        [FieldOffset(8)]
        public uint FillColorArgb;

        [FieldOffset(12)]
        public uint StrokeColorArgb;

        public XySpriteVertex(float x, float y, uint fillColorArgb, uint strokeColorArgb)
        {
            X = x;
            Y = y;
            FillColorArgb = fillColorArgb;
            StrokeColorArgb = strokeColorArgb;
        }
    }
}
