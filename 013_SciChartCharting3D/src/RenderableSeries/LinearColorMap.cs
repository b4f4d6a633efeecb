/*
 * Holds a color map's value range and gradient stops, and precomputes the reciprocal of the range
 * and of each gap between stops.
 */
using SciChart.Core;
using SciChart.Core.Extensions;

namespace SciChart.Charting3D.RenderableSeries
{
    public struct LinearColorMap
    {
        public ColorMapMode Mode;
        public ColorMapPoint[] GradientStops;

        public double Minimum;
        public double Maximum;
        public double ScaleFactor;

        public LinearColorMap InitializeConstants()
        {
            // E.g. Minimum 0 and Maximum 4 give 0.25.
            ScaleFactor = 1.0 / (Maximum - Minimum);

            for (var i = 1; i < GradientStops.Length; i++)
            {
                // Stop i stores 1 over its gap to stop i-1, e.g. offsets 0.2 and 0.6 give 2.5; the
                // first stop is left unchanged.
                GradientStops[i].ScaleFactor = 1.0 / (GradientStops[i].Offset - GradientStops[i - 1].Offset);
            }

            // Returns a copy of the struct with the computed factors.
            return this;
        }
    }
}
