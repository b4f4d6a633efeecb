namespace SciChart.Drawing.VisualXcceleratorRasterizer
{
    using System.Windows.Media;

    /// <summary>
    /// Conversions between <see cref="Color"/> and packed 32-bit colour codes
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>
        /// Packs the colour as ARGB
        /// </summary>
        public static uint ToArgb(this Color color)
        {
            // Alpha goes in the top byte, e.g. A=255,R=16,G=32,B=48 gives 0xFF102030.
            return ((uint)color.A << 24) | ((uint)color.R << 16) | ((uint)color.G << 8) | color.B;
        }

        /// <summary>
        /// Packs the colour as ABGR
        /// </summary>
        public static uint ToAbgr(this Color color)
        {
            // Red and blue swap places against ToArgb; the same colour gives 0xFF302010.
            return ((uint)color.A << 24) | ((uint)color.B << 16) | ((uint)color.G << 8) | color.R;
        }

        /// <summary>
        /// Unpacks an ARGB code into a <see cref="Color"/>
        /// </summary>
        public static Color ToColor(this uint color)
        {
            // Reads the ARGB layout only, so passing an ABGR code swaps red and blue.
            byte alpha = (byte)(color >> 24);
            byte red = (byte)((color >> 16) & 0xFF);
            byte green = (byte)((color >> 8) & 0xFF);
            byte blue = (byte)(color & 0xFF);

            return Color.FromArgb(alpha, red, green, blue);
        }
    }
}
