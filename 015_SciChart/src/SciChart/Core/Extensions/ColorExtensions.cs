/*
 * Converts and mixes WPF colours channel by channel, treating each byte as a fraction of 255 when
 * scaling.
 */
namespace SciChart.Core.Extensions
{
    using System.Windows.Media;

    public static class ColorExtensions
    {
        /// <summary>
        /// Only alpha decides; RGB values are ignored.
        /// </summary>
        public static bool IsTransparent(this Color color)
        {
            return color.A.Equals((byte)0);
        }

        /// <summary>
        /// Packs ARGB into one int; alpha lands in the sign bit, so opaque white gives -1.
        /// </summary>
        public static int ToInt(this Color color)
        {
            return (color.A << 24) | (color.R << 16) | (color.G << 8) | (color.B);
        }

        /// <summary>
        /// The colour seen through a tint: each channel scaled by the tint's, so white takes the
        /// tint and black stays black.
        /// </summary>
        public static Color Tint(Color color, Color tint)
        {
            return Color.FromArgb(
                (byte)(color.A * tint.A / 255),
                (byte)(color.R * tint.R / 255),
                (byte)(color.G * tint.G / 255),
                (byte)(color.B * tint.B / 255));
        }

        /// <summary>
        /// Linear interpolation per channel: amount 0 keeps the colour, 1 gives blendColor; R 100
        /// toward 200 at 0.25 gives 125.
        /// </summary>
        internal static Color Blend(this Color color, Color blendColor, double amount)
        {
            return Color.FromArgb(
                (byte)(color.A + (blendColor.A - color.A) * amount),
                (byte)(color.R + (blendColor.R - color.R) * amount),
                (byte)(color.G + (blendColor.G - color.G) * amount),
                (byte)(color.B + (blendColor.B - color.B) * amount));
        }

        /// <summary>
        /// Weights sum to 1, so white gives 1.0 and black 0; alpha is ignored.
        /// </summary>
        internal static double Luminance(this Color color)
        {
            return (0.299 * color.R + 0.587 * color.G + 0.114 * color.B) / 255;
        }

        /// <summary>
        /// Integer division truncates: channels 128 and 128 give 16384/255 = 64.
        /// </summary>
        internal static Color Multiply(this Color color, Color other)
        {
            return Color.FromArgb(
                (byte)(color.A * other.A / 255),
                (byte)(color.R * other.R / 255),
                (byte)(color.G * other.G / 255),
                (byte)(color.B * other.B / 255));
        }
    }
}
