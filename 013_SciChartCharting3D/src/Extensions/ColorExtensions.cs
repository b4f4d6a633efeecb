using System.Windows.Media;
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Extensions
{
    /// <summary>
    /// Colours as the engine takes them: packed ARGB, or a vector of R, G, B, A from 0 to 1.
    /// </summary>
    internal static class ColorExtensions
    {
        internal static uint ToArgb(this Color color)
        {
            return SciChart.Drawing.VisualXcceleratorRasterizer.ColorExtensions.ToArgb(color);
        }

        /// <summary>
        /// A new native vector, which the caller owns.
        /// </summary>
        internal static SELLAVEXVector4 ToSellavexVector4(this Color color)
        {
            var vector = new SELLAVEXVector4();
            color.ToSellavexVector4(vector);
            return vector;
        }

        internal static void ToSellavexVector4(this Color color, SELLAVEXVector4 target)
        {
            target.Assign(color.R * RHelpers.Byte2Float, color.G * RHelpers.Byte2Float, color.B * RHelpers.Byte2Float, color.A * RHelpers.Byte2Float);
        }
    }
}
