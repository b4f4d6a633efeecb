using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// One x with the two y values of a band, and the palette slots of its fill and stroke.
    /// The fields fill exactly 20 bytes, the layout the native side reads.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 20)]
    public struct XyyBandVertex
    {
        [FieldOffset(0)]
        public float X;

        [FieldOffset(4)]
        public float Y1;

        [FieldOffset(8)]
        public float Y2;

        [FieldOffset(12)]
        public float FillColorPaletteIndex;

        [FieldOffset(16)]
        public float StrokeColorPaletteIndex;
    }
}
