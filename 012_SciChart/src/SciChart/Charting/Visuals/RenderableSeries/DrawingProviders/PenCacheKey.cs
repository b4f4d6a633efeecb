using System.Windows.Media;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Pen cache key. It is built with a flat line cap, so the cap never takes part in the
    /// comparison.
    /// </summary>
    public class PenCacheKey
    {
        private readonly StrokeStyle inner;

        public PenCacheKey(Color color, bool antiAliasing, int strokeThickness, double opacity, double[] strokeDashArray)
        {
            inner = new StrokeStyle(color, antiAliasing, strokeThickness, opacity, strokeDashArray, PenLineCap.Flat);
        }

        /// <summary>
        /// Compares the wrapped StrokeStyle; when obj is not a PenCacheKey the inner value passed
        /// is null.
        /// </summary>
        public Color Stroke => inner.Stroke;

        public bool AntiAliasing => inner.AntiAliasing;

        public float StrokeThickness => (float)inner.StrokeThickness;

        public double Opacity => inner.Opacity;

        public double[] StrokeDashArray => inner.StrokeDashArray;

        public bool HasDashes => inner.IsDashed;

        public override bool Equals(object obj) => ReferenceEquals(this, obj) || inner.Equals((obj as PenCacheKey)?.inner);

        protected bool Equals(PenCacheKey other) => inner.HasSameStyle(other.inner);

        public override int GetHashCode() => inner.GetHashCode();
    }
}
