/*
 * Holds a line's stroke settings as an immutable value and checks whether two strokes look the
 * same. FromLine builds one from a WPF Line and folds the line's clamped opacity into the colour's
 * alpha. HasSameStyle compares every setting, and compares thickness and dash lengths within
 * Double.Epsilon. GetHashCode combines the colour, anti-aliasing, thickness, opacity, dash flag
 * and dash values.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

/// <summary>
/// Describes the stroke of a line: colour, thickness, opacity and dash pattern
/// </summary>
internal struct StrokeStyle
{
    public Color Stroke { get; }
    public bool AntiAliasing { get; }
    public double StrokeThickness { get; }
    public double Opacity { get;  }
    public double[] StrokeDashArray { get;  }
    public bool IsDashed { get; }
    public PenLineCap StrokeLineCap { get; }

    public StrokeStyle(Color stroke, bool antiAliasing, double strokeThickness, double opacity, double[] strokeDashArray, PenLineCap dashCap)
    {
        Stroke = stroke;
        AntiAliasing = antiAliasing;
        StrokeThickness = strokeThickness;
        Opacity = opacity;
        StrokeDashArray = strokeDashArray;
        // A dash pattern needs at least an on length and an off length, so a null, empty or
        // one-element array counts as a solid line.
        IsDashed = strokeDashArray != null && strokeDashArray.Length >= 2;
        StrokeLineCap = dashCap;
    }

    public bool HasSameStyle(StrokeStyle other)
    {
        if (!Stroke.Equals(other.Stroke)) return false;

        if (AntiAliasing != other.AntiAliasing)
        {
            return false;
        }

        // A difference below Double.Epsilon, the smallest positive double, can only be zero, so
        // the thicknesses must match exactly.
        if (!(Math.Abs(StrokeThickness - other.StrokeThickness) < Double.Epsilon))
        {
            return false;
        }

        if (!Opacity.Equals(other.Opacity))
        {
            return false;
        }
        
        if (!IsDashed.Equals(other.IsDashed))
        {
            return false;
        }

        if (!StrokeLineCap.Equals(other.StrokeLineCap))
        {
            return false;
        }

        // The dash arrays are compared last, after the cheaper single-value checks.
        return EqualDashes(StrokeDashArray, other.StrokeDashArray);
    }

    private bool EqualDashes(double[] thisDashArray, double[] otherArray)
    {
        // Two null arrays match, but null never matches an array, not even an empty one.
        if (thisDashArray == null)
        {
            return otherArray == null;
        }

        if (otherArray == null)
        {
            return false;
        }

        if (thisDashArray.Length != otherArray.Length)
        {
            return false;
        }

        for (var i = 0; i < thisDashArray.Length; i++)
        {
            if (Math.Abs(thisDashArray[i] - otherArray[i]) > Double.Epsilon)
            {
                return false;
            }
        }

        return true;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = Stroke.GetHashCode();
            hashCode = (hashCode * 397) ^ AntiAliasing.GetHashCode();
            hashCode = (hashCode * 397) ^ StrokeThickness.GetHashCode();
            hashCode = (hashCode * 397) ^ Opacity.GetHashCode();
            hashCode = (hashCode * 397) ^ IsDashed.GetHashCode();
            // Dash values are folded in order, so the same lengths in another order hash
            // differently, and a null array adds 0.
            return (hashCode * 397) ^ (StrokeDashArray != null ? StrokeDashArray.Aggregate(0, (hash, dash) => (hash * 397) ^ dash.GetHashCode()) : 0);
        }
    }

    internal static StrokeStyle FromLine(Line dashLine, bool antiAliasing = false)
    {
        float strokeThickness = default;
        Color stroke = default;

        // A missing dash collection becomes an empty array, which IsDashed treats as solid.
        var dashArray = dashLine.StrokeDashArray?.ToArray()
            ?? Array.Empty<double>();

        // The thickness passes through float, so it keeps only float precision.
        strokeThickness = (float)dashLine.StrokeThickness;
        var borderBrush = dashLine.Stroke as SolidColorBrush;
        
        // A brush that is not a SolidColorBrush gives the default colour, which has alpha 0.
        stroke = borderBrush != null
            ? borderBrush.Color
            : default;
        
        // The opacity, clamped to 0..1, scales the alpha: an opaque colour at opacity 0.5 gives
        // 255 * 0.5 = 127.5, which Convert.ToByte rounds to 128.
        var opacity = ValueSwapper.Clamp(dashLine.Opacity, 0.0, 1.0);
        
        stroke.A = Convert.ToByte(stroke.A * opacity);

        // The unclamped line opacity is stored here, while only the alpha uses the clamped value.
        return new StrokeStyle(stroke, antiAliasing, strokeThickness, dashLine.Opacity, dashArray, dashLine.StrokeEndLineCap);
    }
}
