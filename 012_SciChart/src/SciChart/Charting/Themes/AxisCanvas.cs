/*
 * Lays out an axis' tick labels in two passes. The measure pass gives every child unlimited space
 * and reports the largest child width and the largest child height. The arrange pass places each
 * child at its desired size. Horizontally, CenterLeft takes precedence over Canvas.Left, which
 * takes precedence over Canvas.Right, and the x position falls back to 0 when none of them is set.
 * Vertically, CenterTop, Top and Bottom are tried in the same way. NaN means unset for all of
 * them.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SciChart.Charting.Themes
{
    /// <summary>
    /// The canvas an axis puts its tick labels on. Beside Canvas.Left/Top/Right/Bottom a child may
    /// give CenterLeft or CenterTop: the coordinate its middle sits on (a tick label centred under
    /// its tick).
    /// </summary>
    public class AxisCanvas : Canvas
    {
        /// <summary>
        /// Both centre properties default to NaN, which GetX and GetY read as unset.
        /// AffectsParentArrange makes the parent canvas arrange again whenever a child's value
        /// changes.
        /// </summary>
        public static readonly DependencyProperty CenterLeftProperty = DependencyProperty.RegisterAttached(
            "CenterLeft", typeof(double), typeof(AxisCanvas),
            new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static readonly DependencyProperty CenterTopProperty = DependencyProperty.RegisterAttached(
            "CenterTop", typeof(double), typeof(AxisCanvas),
            new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static double GetCenterLeft(UIElement element)
        {
            return (double)element.GetValue(CenterLeftProperty);
        }

        public static void SetCenterLeft(UIElement element, double value)
        {
            element.SetValue(CenterLeftProperty, value);
        }

        public static double GetCenterTop(UIElement element)
        {
            return (double)element.GetValue(CenterTopProperty);
        }

        public static void SetCenterTop(UIElement element, double value)
        {
            element.SetValue(CenterTopProperty, value);
        }

        /// <summary>
        /// As large as the largest child, so that the axis keeps room for its widest and its
        /// highest label (a plain Canvas asks for none).
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            // Children are measured with infinite space, so a label is never squeezed to the
            // constraint, which this method ignores.
            var infinite = new Size(double.PositiveInfinity, double.PositiveInfinity);
            double width = 0, height = 0;
            foreach (UIElement child in InternalChildren)
            {
                if (child == null)
                {
                    continue;
                }

                child.Measure(infinite);
                width = Math.Max(width, child.DesiredSize.Width);
                height = Math.Max(height, child.DesiredSize.Height);
            }

            // Example: children of 40x12 and 55x10 give 55x12, the widest width and the highest
            // height, even though they come from different children.
            return new Size(width, height);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            foreach (UIElement child in InternalChildren)
            {
                if (child == null)
                {
                    continue;
                }

                var size = child.DesiredSize;
                // Each child keeps its desired size from the measure pass; only its top left
                // corner comes from the attached properties.
                child.Arrange(new Rect(new Point(GetX(child, size, arrangeSize), GetY(child, size, arrangeSize)), size));
            }

            // The full given size is claimed, whatever the children's extent.
            return arrangeSize;
        }

        private static double GetX(UIElement child, Size size, Size arrangeSize)
        {
            var centerLeft = GetCenterLeft(child);
            if (!double.IsNaN(centerLeft))
            {
                // Example: CenterLeft 100 with a label 30 wide puts its left edge at 85, so the
                // label's middle lies on the tick.
                return centerLeft - size.Width / 2;
            }

            var left = GetLeft(child);
            if (!double.IsNaN(left))
            {
                return left;
            }

            var right = GetRight(child);
            // Right is counted from the far edge. Example: arrange width 200, label width 30 and
            // Right 10 give x = 160.
            return double.IsNaN(right) ? 0 : arrangeSize.Width - size.Width - right;
        }

        private static double GetY(UIElement child, Size size, Size arrangeSize)
        {
            var centerTop = GetCenterTop(child);
            if (!double.IsNaN(centerTop))
            {
                return centerTop - size.Height / 2;
            }

            var top = GetTop(child);
            if (!double.IsNaN(top))
            {
                return top;
            }

            var bottom = GetBottom(child);
            // Bottom works like Right on the height. Example: height 40, label 12 and Bottom 4
            // give y = 24; with no vertical property set, y is 0.
            return double.IsNaN(bottom) ? 0 : arrangeSize.Height - size.Height - bottom;
        }
    }
}
