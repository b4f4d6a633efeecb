/*
 * Fixes one candle at 28 bytes with explicit offsets: five 4-byte floats at 0 to 16, then two uint
 * ARGB colours at 20 and 24. Moving an offset or changing Size changes the byte layout.
 */
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop
{
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    public struct XohlcCandleVertex
    {
        [FieldOffset(0)]
        public float X;

        [FieldOffset(4)]
        public float O;

        [FieldOffset(8)]
        public float H;

        [FieldOffset(12)]
        public float L;

        [FieldOffset(16)]
        public float C;

        [FieldOffset(20)]
        public uint FillColorArgb;

        [FieldOffset(24)]
        public uint StrokeColorArgb;
    }
}
