/*
 * Changes a 3D axis's visible range, either at once or by animation, and returns whether any
 * change was applied.
 */
using System;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;
using SciChart.Core.Extensions;
using SciChart.Charting3D.Axis;

namespace SciChart.Charting3D.Extensions
{
    internal static class Axis3DExtensions
    {
        internal static bool TrySetOrAnimateVisibleRange(this IAxis3D axis, IRange newRange, TimeSpan duration)
        {
            // Returns false without touching the axis when auto-ranging is Always, the range is
            // invalid or null, or it equals the current visible range.
            if (axis.AutoRange == AutoRange.Always || !axis.IsValidRange(newRange) || newRange == null || newRange.Equals(axis.VisibleRange))
            {
                return false;
            }

            // A zero duration assigns the range directly rather than starting an animation.
            if (duration.IsZero())
            {
                axis.VisibleRange = newRange;
            }
            else
            {
                axis.AnimateVisibleRangeTo(newRange, duration, null);
            }

            return true;
        }
    }
}
