/*
 * A value that pairs an optional stroke colour with an optional fill colour and can stand in as an
 * IPathColor. Equality and hashing use both colours, while the interface view exposes only the
 * stroke.
 */
using System;
using SciChart.Drawing.Common;
using SciChart.Drawing.Utility;
using System.Windows.Media;

internal struct PathColorPair : IPathColor, IDisposable, IEquatable<IPathColor>
{
    public Color? Stroke;
    public Color? Fill;

    Color IPathColor.Color => Stroke ?? default(Color);

    int IPathColor.ColorCode => -1;
    bool IPathColor.IsTransparent => false;

    public bool HasSameColors(PathColorPair other)
    {
        return Equals(Stroke, other.Stroke) && Equals(Fill, other.Fill);
    }

    public bool Equals(IPathColor other)
    {
        return Equals((object) other);
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        // Only another PathColorPair can be equal. Any other IPathColor compares false, even one
        // with the same stroke.
        return obj is PathColorPair && HasSameColors((PathColorPair) obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            return ((Stroke?.GetHashCode() ?? 0)* 397) ^ (Fill?.GetHashCode() ?? 0);
        }
    }

    void IDisposable.Dispose()
    {
    }
}
