/*
 * Decides whether two WPF brushes look alike by comparing their settings rather than their
 * identity. Equals rejects null and mismatched-type pairs and checks Opacity and both transforms.
 * It then hands off by concrete brush kind to a per-kind comparer, and both gradient kinds share
 * ComapreGradientStops. GetHashCode mixes in only values that Equals also checks, so equal brushes
 * fall into the same hash bucket.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

internal class BrushEqualityComparer : IEqualityComparer<Brush>
{
    public bool Equals(Brush x, Brush y)
    {
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        if (x == null || y == null)
        {
            return false;
        }

        // An exact runtime type match is required, so a derived brush type never equals an
        // instance of its base type.
        var isEqual = x.GetType() == y.GetType();
        if (!isEqual)
        {
            return false;
        }

        // Opacity and the two transforms apply to every brush kind, so they are checked once here
        // before the kind-specific test.
        isEqual &= x.Opacity.Equals(y.Opacity) && Equals(x.RelativeTransform, y.RelativeTransform) &&
                   Equals(x.Transform, y.Transform);

        if (x is SolidColorBrush sb && y is SolidColorBrush sbDestination)
        {
            isEqual &= sb.Color == sbDestination.Color;
        }
        else if (x is ImageBrush ib && y is ImageBrush ibDestination)
        {
            isEqual &= CompareImageBrush(ib, ibDestination);
        }
        else if (x is LinearGradientBrush lgb && y is LinearGradientBrush lgbDestination)
        {
            isEqual &= CompareLinearGradientBrush(lgb, lgbDestination);
        }
        else if (x is RadialGradientBrush rgb && y is RadialGradientBrush rgbDestination)
        {
            isEqual &= CompareRadialGradientBrush(rgb, rgbDestination);
        }
        else
        {
            // Brush kinds with no dedicated comparer, such as DrawingBrush or VisualBrush, only
            // compare equal when they are the same reference, which the first check handles.
            isEqual = false;
        }

        return isEqual;
    }

    private bool CompareImageBrush(ImageBrush first, ImageBrush second)
    {
        // The image source must be the very same object, so two separate source objects holding
        // identical pixels make the brushes unequal.
        if (!ReferenceEquals(first.ImageSource, second.ImageSource))
        {
            return false;
        }

        if (first.AlignmentX != second.AlignmentX || first.AlignmentY != second.AlignmentY)
        {
            return false;
        }

        if (first.Stretch != second.Stretch || first.TileMode != second.TileMode)
        {
            return false;
        }

        if (!first.Viewbox.Equals(second.Viewbox) || !first.Viewport.Equals(second.Viewport))
        {
            return false;
        }

        if (first.ViewboxUnits != second.ViewboxUnits)
        {
            return false;
        }

        return first.ViewportUnits == second.ViewportUnits;
    }

    private bool CompareLinearGradientBrush(LinearGradientBrush first, LinearGradientBrush second)
    {
        var items = first.GradientStops;
        var other = second.GradientStops;

        // Stop counts are checked first so the index-by-index loop in ComapreGradientStops can
        // read other[i] without running past its end.
        if (items.Count != other.Count)
        {
            return false;
        }

        if (first.StartPoint != second.StartPoint || first.EndPoint != second.EndPoint)
        {
            return false;
        }

        return ComapreGradientStops(items, other);
    }

    private bool CompareRadialGradientBrush(RadialGradientBrush first, RadialGradientBrush second)
    {
        var items = first.GradientStops;
        var other = second.GradientStops;

        if (items.Count != other.Count)
        {
            return false;
        }

        if (first.GradientOrigin != second.GradientOrigin || first.Center != second.Center)
        {
            return false;
        }

        // A difference of double.Epsilon or more fails, so the radii must be exactly equal to
        // match.
        if (Math.Abs(first.RadiusX - second.RadiusX) >= double.Epsilon ||
            Math.Abs(first.RadiusY - second.RadiusY) >= double.Epsilon)
        {
            return false;
        }

        return ComapreGradientStops(items, other);
    }

    private bool ComapreGradientStops(GradientStopCollection items, GradientStopCollection other)
    {
        // Stays true while every compared stop matches
        var stopsMatch = true;

        // Stops are matched by position, so the same stops listed in a different order compare
        // unequal, and the loop exits at the first mismatch.
        for (var i = 0; stopsMatch && i < items.Count; i++)
        {
            stopsMatch &= (items[i].Color == other[i].Color) &&
                    Math.Abs(items[i].Offset - other[i].Offset) < double.Epsilon;
        }

        return stopsMatch;
    }

    /// <summary>
    /// Mixes in only what Equals compares, so a frozen brush and an equal unfrozen copy hash
    /// alike.
    /// </summary>
    public int GetHashCode(Brush obj)
    {
        var hashCode = obj.GetType().GetHashCode();
        // Multiplying by 397 before each XOR keeps field order significant, so swapping two values
        // changes the result.
        hashCode = (hashCode * 397) ^ (obj.RelativeTransform.GetHashCode());
        hashCode = (hashCode * 397) ^ (obj.Transform.GetHashCode());
        hashCode = (hashCode * 397) ^ (obj.Opacity.GetHashCode());
        return hashCode;
    }
}
