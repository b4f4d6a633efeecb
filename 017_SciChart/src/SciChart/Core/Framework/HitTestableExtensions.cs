using System.Windows;
using System.Windows.Media;

namespace SciChart.Core.Framework
{
    public static class HitTestableExtensions
    {
        /// <summary>
        /// The point of the element in the coordinates of another element; unchanged when either
        /// is not an element.
        /// </summary>
        public static Point TranslatePoint(this IHitTestable element, Point point, IHitTestable relativeTo)
        {
            var from = element as UIElement;
            var to = relativeTo as UIElement;
            return from != null && to != null ? from.TranslatePoint(point, to) : point;
        }

        /// <summary>
        /// The element's laid-out bounds in the coordinates of another element; empty when either
        /// is not a visual of the same tree.
        /// </summary>
        public static Rect GetBoundsRelativeTo(this IHitTestable element, IHitTestable relativeTo)
        {
            var visual = element as Visual;
            var other = relativeTo as Visual;
            if (visual == null || other == null || visual.FindCommonVisualAncestor(other) == null)
            {
                return Rect.Empty;
            }

            return visual.TransformToVisual(other).TransformBounds(new Rect(0, 0, element.ActualWidth, element.ActualHeight));
        }
    }
}
