using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SciChart.Core.Extensions
{
    /// <summary>
    /// Helpers on WPF elements: adding and removing the children of a panel that may be absent,
    /// finding an ancestor of a type, keeping a point inside a rectangle.
    /// </summary>
    public static class ElementExtensions
    {
        /// <summary>
        /// Adds the child at the index, or at the end for -1, unless the panel is null, the child
        /// is not an element or the panel holds it already.
        /// </summary>
        public static void SafeAddChild(this Panel panel, object child, int index = -1)
        {
            var element = child as UIElement;
            if (panel == null || element == null || panel.Children.Contains(element))
            {
                return;
            }

            if (index < 0 || index > panel.Children.Count)
            {
                panel.Children.Add(element);
            }
            else
            {
                panel.Children.Insert(index, element);
            }
        }

        public static void SafeRemoveChild(this Panel panel, object child)
        {
            var element = child as UIElement;
            if (panel != null && element != null)
            {
                panel.Children.Remove(element);
            }
        }

        /// <summary>
        /// The nearest visual ancestor of the given type, or null.
        /// </summary>
        public static UIElement FindVisualParent(this DependencyObject element, Type ancestorType)
        {
            var parent = element == null ? null : VisualTreeHelper.GetParent(element);
            while (parent != null && !ancestorType.IsInstanceOfType(parent))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as UIElement;
        }

        /// <summary>
        /// The point moved onto the nearest edge of the rectangle when it lies outside.
        /// </summary>
        public static Point ClipToBounds(this Rect rect, Point point)
        {
            return new Point(Math.Min(Math.Max(point.X, rect.Left), rect.Right), Math.Min(Math.Max(point.Y, rect.Top), rect.Bottom));
        }
    }
}
