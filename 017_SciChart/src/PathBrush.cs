/*
 * Wraps a WPF brush and an opacity as an IBrush2D, recording a representative color, its integer
 * code and whether it is fully transparent. Each instance keeps its own brush. GetScaledBrush
 * returns frozen copies of that brush, with linear or radial gradient geometry remapped from one
 * rectangle into another and optionally turned by a quarter or half turn. Equality and hashing
 * rest on opacity and the stored brush.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

internal class PathBrush : IBrush2D
{
    public PathBrush(Color color, double opacity)
    {
        Color = color;
        Brush = new SolidColorBrush(color) { Opacity = opacity };
        IsTransparent = Color.A == 0;
        ColorCode = color.ToInt();
        AlphaBlend = true;
        Opacity = opacity;
    }

    /// <summary>
    /// A solid brush gives its color, and a gradient brush gives its first stop's color, or nothing
    /// if it has no stops. Other brushes leave Color, ColorCode and IsTransparent at their
    /// defaults. AlphaBlend stays false here.
    /// </summary>
    public PathBrush(Brush brush, double opacity)
    {
        if (brush is SolidColorBrush solidColorBrush)
        {
            Color = solidColorBrush.Color;
            ColorCode = Color.ToInt();
            IsTransparent = Color.A == 0;
        }
        else if (brush is GradientBrush gradientBrush)
        {
            if (gradientBrush.GradientStops.Any())
            {
                Color = gradientBrush.GradientStops.First().Color;
                ColorCode = Color.ToInt();
                IsTransparent = Color.A == 0;
            }
        }

        // Cloning leaves the caller's brush untouched and gives a modifiable copy even of a frozen
        // input. Opacities multiply, so a brush at 0.5 passed with 0.8 ends at 0.4.
        Brush = brush.Clone();
        Brush.Opacity *= opacity;
        Opacity = Brush.Opacity;
    }

    public Color Color { get; private set; }

    public int ColorCode { get; private set; }

    public bool IsTransparent { get; private set; }

    public bool AlphaBlend { get; private set; }

    public double Opacity { get; private set; }

    public Brush Brush { get; private set; }

    public Brush GetScaledBrush(Rect region, Rect newRegion, double angle)
    {
        var result = Brush.Clone();
        var linearGradientBrush = result as LinearGradientBrush;
        RadialGradientBrush radialGradientBrush = result as RadialGradientBrush;
        if (linearGradientBrush != null || radialGradientBrush != null)
        {
            Point start = linearGradientBrush != null ? linearGradientBrush.StartPoint : radialGradientBrush.Center;

            Point end = linearGradientBrush != null ? linearGradientBrush.EndPoint : radialGradientBrush.GradientOrigin;

            // With a double.Epsilon tolerance only exact angles act: π/2 swaps X and Y, π swaps
            // start and end, and 3π/2 does both.
            if (Math.Abs(angle) > double.Epsilon)
            {
                if (Math.Abs(angle - Math.PI / 2) < double.Epsilon || Math.Abs(angle - (Math.PI * 3 / 2)) < double.Epsilon)
                {
                    start = new Point(start.Y, start.X);
                    end = new Point(end.Y, end.X);
                }

                if (Math.Abs(angle - Math.PI) < double.Epsilon || Math.Abs(angle - (Math.PI * 3 / 2)) < double.Epsilon)
                {
                    var swapped = start;
                    start = end;
                    end = swapped;
                }
            }

            var height = newRegion.Height;
            var width = newRegion.Width;

            // Edge offsets become fractions of the new region's size. For example, a left shift of
            // 50 in a 200-wide region gives 0.25.
            var yResolution = GetAxisPercent(Math.Abs(newRegion.Top - region.Top), height);
            var xResolution = GetAxisPercent(Math.Abs(newRegion.Left - region.Left), width);

            // Each coefficient is old size over new size. For an old width of 100 and a new width
            // of 200, an X of 1 maps to 1 × 0.5 − 0.25 = 0.25.
            var horizontalCoef = region.Height / height;
            var verticalCoef = region.Width / width;

            var newStartX = GetCoordinate(verticalCoef, start.X, xResolution);
            var newStartY = GetCoordinate(horizontalCoef, start.Y, yResolution);
            var newEndX = GetCoordinate(verticalCoef, end.X, xResolution);
            var newEndY = GetCoordinate(horizontalCoef, end.Y, yResolution);

            start = new Point(newStartX, newStartY);
            end = new Point(newEndX, newEndY);
            if (linearGradientBrush != null)
            {
                linearGradientBrush.StartPoint = start;
                linearGradientBrush.EndPoint = end;
            }
            else
            {
                radialGradientBrush.Center = start;
                radialGradientBrush.GradientOrigin = end;
                // Radii scale by the same ratios as the points.
                radialGradientBrush.RadiusX *= verticalCoef;
                radialGradientBrush.RadiusY *= horizontalCoef;
            }
        }

        // Only the returned copy is frozen; the stored Brush is never changed.
        result.Freeze();
        return result;
    }

    private double GetAxisPercent(double delta, double max)
    {
        // Equals delta / max. A delta of zero yields 0 through an infinite intermediate.
        return ((100 / (max / delta)) / 100);
    }

    private double GetCoordinate(double coefficient, double point, double xResolution)
    {
        return (coefficient * point) - xResolution;
    }

    public void Dispose()
    {
    }

    public bool Equals(IPathColor other)
    {
        return EqualsCore(other as PathBrush);
    }

    public override bool Equals(object obj)
    {
        return EqualsCore(obj as PathBrush);
    }

    protected bool EqualsCore(PathBrush other)
    {
        if (other == null)
        {
            return false;
        }

        // Opacity must match exactly. After that, the brushes must be equal under Brush.Equals, or
        // both must be null.
        if (Equals(Opacity, other.Opacity))
        {
            if (Brush != null)
            {
                if (other.Brush != null)
                {
                    return Brush.Equals(other.Brush);
                }

                return false;
            }

            return other.Brush == null;
        }

        return false;
    }

    public override int GetHashCode()
    {
        // Unchecked lets the multiplication wrap on overflow. The hash uses the same two values
        // that EqualsCore compares.
        unchecked
        {
            var result = Opacity.GetHashCode()*397;
            return result ^ (Brush != null ? Brush.GetHashCode() : 0);
        }
    }
}
