/*
 * Serves as a cache key for brushes, built either from a render size plus a brush or from a single
 * element. In size-and-brush mode, a linear gradient brush is matched by value (start and end
 * points, opacity, and each stop's color and offset), while any other brush uses its own Equals
 * and GetHashCode. In element mode only the element is compared.
 */
using System;
using System.Windows;
using System.Windows.Media;

/// <summary>
/// Gets a different hashcode for a specific size and brush content. Linear gradient brushes are compared by their
/// points, opacity and gradient stops, so a changed gradient gives a different key.
/// </summary>
internal class BrushKey
{
    private readonly Brush brush;

    /// <summary>
    /// Set only by the element constructor. When non-null, it alone decides hashing and equality,
    /// and size and brush stay unset.
    /// </summary>
    private readonly FrameworkElement element;

    private readonly Size size;

    public BrushKey(Size brushSize, Brush brush)
    {
        size = brushSize;
        this.brush = brush;
    }

    public BrushKey(FrameworkElement dataContextElement)
    {
        element = dataContextElement;
    }

    public override int GetHashCode()
    {
        if (element != null)
        {
            return element.GetHashCode();
        }

        // Stop hashes are XOR-combined, so the hash ignores stop order, while Equals compares
        // stops index by index. Two brushes with the same stops in swapped order share a hash but
        // are not equal.
        int result = size.Width.GetHashCode() ^ size.Height.GetHashCode();

        var linearGradientBrush = brush as LinearGradientBrush;
        if (linearGradientBrush != null)
        {
            foreach (var stop in linearGradientBrush.GradientStops)
            {
                result ^= stop.Color.GetHashCode();
                result ^= stop.Offset.GetHashCode();
            }

            result ^= linearGradientBrush.StartPoint.GetHashCode();
            result ^= linearGradientBrush.EndPoint.GetHashCode();
        }
        else
        {
            result ^= brush.GetHashCode();
        }

        return result;
    }

    public override bool Equals(object obj)
    {
        BrushKey other = obj as BrushKey;
        if (other == null)
        {
            return false;
        }

        // Checked first, so a key holding an element never equals a key whose element is null,
        // because element.Equals(null) is false.
        if (element != null)
        {
            return element.Equals(other.element);
        }

        if (size.Width != other.size.Width)
        {
            return false;
        }

        if (size.Height != other.size.Height)
        {
            return false;
        }

        var linearGradientBrush = brush as LinearGradientBrush;
        if (linearGradientBrush == null)
        {
            return brush.Equals(other.brush);
        }

        var otherBrush = other.brush as LinearGradientBrush;
        if (otherBrush == null)
        {
            return false;
        }

        if (linearGradientBrush.StartPoint != otherBrush.StartPoint)
        {
            return false;
        }

        if (linearGradientBrush.EndPoint != otherBrush.EndPoint)
        {
            return false;
        }

        var gradientStops1 = linearGradientBrush.GradientStops;
        var gradientStops2 = otherBrush.GradientStops;

        if (gradientStops1.Count != gradientStops2.Count)
        {
            return false;
        }

        // Opacity is left out of the hash but checked here. Its tolerance of double.Epsilon means
        // almost any difference counts as unequal.
        if (Math.Abs(otherBrush.Opacity - linearGradientBrush.Opacity) > double.Epsilon)
        {
            return false;
        }

        for (var i = 0; i < gradientStops1.Count; i++)
        {
            var stop1 = gradientStops1[i];

            var stop2 = gradientStops2[i];

            if (stop1.Color != stop2.Color)
            {
                return false;
            }

            if (stop1.Offset != stop2.Offset)
            {
                return false;
            }
        }

        return true;
    }
}
