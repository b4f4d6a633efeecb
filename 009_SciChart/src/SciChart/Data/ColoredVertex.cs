using System.Runtime.InteropServices;

namespace SciChart.Data
{
    /// <summary>
    /// A point with a colour, laid out as the vertex buffers of the renderers read it: X, Y, then
    /// the colour as ARGB.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ColoredVertex
    {
        public static readonly int SizeOf = Marshal.SizeOf(typeof(ColoredVertex));

        public float X;

        public float Y;

        public int ColorArgb;
    }
}
