/*
 * Holds the stroke settings used for drawing: color, thickness, antialiasing, end cap and an
 * optional dash pattern, plus a WPF brush built from the color and opacity. Equality and hashing
 * both use the same set of fields, so pens that draw alike match in hashed lookups.
 */
using System;
using System.Windows.Media;

using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

internal class StrokePen : IPen2D, IPathColor, IDisposable, IEquatable<IPathColor>
{
    public StrokePen(Color color, bool antialiasing, float thickness, double opacity, double[] dashes)
    {
        Color = color;
        StrokeThickness = thickness;
        StrokeDashArray = dashes;
        // A dash pattern needs at least an on and an off length, so a null or single-entry array
        // means a solid line.
        HasDashes = dashes != null && dashes.Length >= 2;
        StrokeBrush = new SolidColorBrush(color) { Opacity = opacity };
        Antialiased = antialiasing;
        if (HasDashes)
        {
            // Dash lengths are divided by thickness because WPF dash values are multiples of pen
            // thickness. For example, dashes {6, 3} at thickness 3 become {2, 1}.
            this.NormalizedDashes = new DoubleCollection();
            var originalDashes = this.StrokeDashArray;
            for (var i = 0; i < originalDashes.Length; i++)
            {
                var dash = originalDashes[i];
                this.NormalizedDashes.Add(dash / StrokeThickness);
            }
        }
    }

    public DoubleCollection NormalizedDashes { get; private set; }

    public SolidColorBrush StrokeBrush { get; private set; }

    public void Dispose()
    {
    }

    public Color Color { get; private set; }

    public int ColorCode { get; private set; }

    public bool IsTransparent { get; private set; }

    public bool HasDashes { get; private set; }

    public double[] StrokeDashArray { get; private set; }

    public int SortOrder { get; set; }

    public double Opacity { get; set; }

    public float StrokeThickness { get; private set; }

    public bool Antialiased { get; private set; }

    public PenLineCap StrokeEndLineCap { get; private set; }

    public bool Equals(IPathColor other)
    {
        return this.IsSamePen(other as StrokePen);
    }

    public override bool Equals(Object obj)
    {
        return this.IsSamePen(obj as StrokePen);
    }

    protected bool IsSamePen(StrokePen other)
    {
        if (other == null)
            return false;

        // Only another StrokePen can be equal. Dash arrays are compared by content rather than by
        // reference, and opacity and sort order play no part.
        return Color.Equals(other.Color) && StrokeDashArray.IsEquivalentTo(other.StrokeDashArray) &&
               StrokeThickness.Equals(other.StrokeThickness) && Antialiased == other.Antialiased &&
               StrokeEndLineCap == other.StrokeEndLineCap;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // Mixes the same fields that equality compares, multiplying by 397 between steps. The
            // unchecked block lets the products wrap instead of throwing on overflow.
            var hashCode = Color.GetHashCode();
            hashCode = (hashCode * 397) ^ StrokeDashArray.GetContentHashCode();
            hashCode = (hashCode * 397) ^ StrokeThickness.GetHashCode();
            hashCode = (hashCode * 397) ^ Antialiased.GetHashCode();
            hashCode = (hashCode * 397) ^ (int)StrokeEndLineCap;
            return hashCode;
        }
    }
}
