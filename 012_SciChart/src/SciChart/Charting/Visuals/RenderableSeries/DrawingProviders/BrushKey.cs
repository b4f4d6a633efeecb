/*
 * Equality key for a fill brush and opacity, used by the box-plot drawing provider to decide when
 * its cached brush must be rebuilt.
 */
using System.Windows.Media;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public class BrushKey
    {
        public Brush Brush { get; }

        public double Opacity { get; }

        public BrushKey(Brush brush, double opacity)
        {
            Brush = brush;
            Opacity = opacity;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BrushKey);
        }

        protected bool Equals(BrushKey other)
        {
            // The brush is compared by reference, so an equal but separate Brush instance counts
            // as a change; opacity must match exactly.
            if (other != null && Brush == other.Brush)
            {
                return Opacity == other.Opacity;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so the brush hash is scaled by 397 before the
            // opacity hash is mixed in.
            return Brush.GetHashCode() * 397 ^ Opacity.GetHashCode();
        }
    }
}
