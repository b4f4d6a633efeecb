using System;
using System.Windows;
using SciChart.Core.Framework;

internal static class HitTestExtensions
{
    /// <summary>
    /// Checks whether the supplied point is contained by the bounds of this IHitTestable, relative to IHitTestable
    /// </summary>
    internal static bool ContainsPoint(this IHitTestable source, Point relativePoint)
    {
        // The bounds are taken relative to the element itself, so the point must be in the
        // element's own coordinate space.
        Rect relativeBounds = source.GetBoundsRelativeTo(source);
        return relativeBounds.Contains(relativePoint);
    }
}
