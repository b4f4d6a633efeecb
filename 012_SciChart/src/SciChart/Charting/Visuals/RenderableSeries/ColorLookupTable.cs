using System;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// A colour map as a table of packed ARGB colours (0xAARRGGBB) sampled evenly from offset 0
    /// to 1, and the entry a value falls on.
    /// </summary>
    internal static class ColorLookupTable
    {
        /// <summary>
        /// Samples the gradient given by stops (offsets ascending, with their ARGB colours) at
        /// size evenly spaced offsets from 0 to 1, interpolating each channel between the stops
        /// around an offset; before the first stop and after the last the end colours hold, and
        /// no stops give transparent. Alpha is scaled by opacity.
        /// </summary>
        internal static int[] Build(double[] offsets, int[] argbs, double opacity, int size)
        {
            var table = new int[size];
            if (offsets.Length == 0)
            {
                return table;
            }

            var stop = 0;
            for (var i = 0; i < size; i++)
            {
                var offset = size == 1 ? 0d : (double)i / (size - 1);
                while (stop < offsets.Length - 1 && offsets[stop + 1] <= offset)
                {
                    stop++;
                }

                int argb;
                if (offset <= offsets[0])
                {
                    argb = argbs[0];
                }
                else if (stop == offsets.Length - 1)
                {
                    argb = argbs[stop];
                }
                else
                {
                    var span = offsets[stop + 1] - offsets[stop];
                    var amount = span > 0 ? (offset - offsets[stop]) / span : 0d;
                    argb = Interpolate(argbs[stop], argbs[stop + 1], amount);
                }

                table[i] = ScaleAlpha(argb, opacity);
            }

            return table;
        }

        /// <summary>
        /// The table entry of a value in the range minimum..maximum, values outside it taking the
        /// first or last entry; -1 for NaN. An empty range (maximum equal to minimum) maps every
        /// value to the first entry.
        /// </summary>
        internal static int IndexOf(double value, double minimum, double maximum, int size)
        {
            if (double.IsNaN(value) || size == 0)
            {
                return -1;
            }

            var range = maximum - minimum;
            var fraction = range != 0 ? (value - minimum) / range : 0d;
            fraction = Math.Max(0d, Math.Min(1d, fraction));
            return (int)Math.Round(fraction * (size - 1));
        }

        private static int Interpolate(int from, int to, double amount)
        {
            var result = 0;
            for (var shift = 0; shift < 32; shift += 8)
            {
                var a = (from >> shift) & 0xFF;
                var b = (to >> shift) & 0xFF;
                var channel = (int)Math.Round(a + (b - a) * amount);
                result |= channel << shift;
            }

            return result;
        }

        internal static int ScaleAlpha(int argb, double opacity)
        {
            var alpha = (int)Math.Round(((argb >> 24) & 0xFF) * Math.Max(0d, Math.Min(1d, opacity)));
            return (alpha << 24) | (argb & 0xFFFFFF);
        }
    }
}
