/*
 * Packs and unpacks 32-bit colors laid out as alpha, red, green and blue from the top byte down,
 * and blends them with integer weights. Both other Lerp overloads end in the uint blend. The Color
 * overload packs its colors, blends them and unpacks the result. The color-map overload blends the
 * two gradient stops that bracket a data value.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System.Windows.Media;

    public static class ColorUtil
    {
        public static uint ToUInt(Color color)
        {
            return FromArgb(color.A, color.R, color.G, color.B);
        }

        public static Color FromUInt(uint color)
        {
            // This undoes ToUInt: each shift brings one channel to the low byte and the byte cast
            // drops the bits above it, so 0x80FF0000 gives A=128, R=255, G=0, B=0.
            return Color.FromArgb((byte)(color >> 24), (byte)(color >> 16), (byte)(color >> 8), (byte)color);
        }

        public static uint FromRgb(byte red, byte green, byte blue)
        {
            return (uint)(red << 16 | green << 8 | blue | 0xFF000000); // Alpha=255                
        }

        public static uint FromArgb(byte alpha, byte red, byte green, byte blue)
        {
            return ((uint)alpha << 24 | (uint)red << 16 | (uint)green << 8 | blue);
        }

        // Blends two colors. ratio = 0.0f -> from, ratio = 1.0f -> to
        public static Color Lerp(Color from, Color to, float ratio)
        {
            return FromUInt(Lerp(ToUInt(from), ToUInt(to), ratio));
        }

        // Blends two colors in NON-PREMULTIPLIED color format. ratio = 0.0f -> from, ratio = 1.0f -> to
        public static uint Lerp(uint from, uint to, float ratio)
        {
            int a = (int)(256 * ratio), b = 256 - a;
            // Red is masked with blue, and alpha with green, so each channel has a free byte above
            // it for its product with a weight of up to 256. The shift by 8 and the mask then drop
            // the fraction. With ratio 0.5 (a=b=128), red 255 and red 0 give 127.
            return (uint)((((from & 0xff00ff) * b + (to & 0xff00ff) * a) >> 8) & 0xff00ff |
                          (((from & 0xff00ff00) * b + (to & 0xff00ff00) * a) >> 8) & 0xff00ff00);
        }

        // Maps a data value to a color of the color map
        public static uint Lerp(LinearColorMap colorMap, double dataValue)
        {
            if (dataValue < colorMap.Minimum)
                return colorMap.GradientStops[0].Color;          // dataValue < min -> return min color

            double dataOffset = (dataValue - colorMap.Minimum) * colorMap.ScaleFactor;

            int step = 0;
            ColorMapPoint[] stops = colorMap.GradientStops;

            // When no stop pair holds the offset, as for an offset at or beyond the last stop or a
            // NaN value, step ends at the last index, which the final return uses.
            for (; step < stops.Length - 1; step++)
            {
                var pointA = stops[step];
                var pointB = stops[step + 1];

                if (dataOffset >= pointA.Offset && dataOffset < pointB.Offset)
                {
                    if (colorMap.Mode == ColorMapMode.Stepped)
                    {
                        return pointA.Color;
                    }

                    float ratio = (float)((dataOffset - pointA.Offset) * pointB.ScaleFactor);

                    return Lerp(pointA.Color, pointB.Color, ratio);
                }
            }

            // dataValue > max -> return max color
            return colorMap.GradientStops[step].Color;
        }
    }
}
