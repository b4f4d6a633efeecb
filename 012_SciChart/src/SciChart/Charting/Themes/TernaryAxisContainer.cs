/*
 * Sizes and places a single ternary axis child according to its AxisAlignment. The first measure
 * pass finds and caches the axis, and measure then sizes it. Arrange tilts Y and Z axes along the
 * panel's diagonal and turns an X axis by -90 degrees. ArrangeOverride uses the axis cached during
 * measure, so a measure pass must run first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Themes
{
    public class TernaryAxisContainer : Panel
    {
        TernaryAxisBase ternaryAxis;
        public TernaryAxisBase TernaryAxis { get { return ternaryAxis; } }

        /// <summary>
        /// Set once an axis is cached; after that, later measure passes skip the child scan.
        /// </summary>
        bool hasAxis;

        /// <summary>
        /// If several children are TernaryAxisBase, the last one scanned is kept.
        /// </summary>
        void InitAxis(UIElement child)
        {
            if (child is TernaryAxisBase)
            {
                ternaryAxis = (TernaryAxisBase)child;
            }

            hasAxis = ternaryAxis != null;
        }
        protected override Size MeasureOverride(Size availableSize)
        {
            if (!hasAxis)
            {
                foreach (UIElement child in Children)
                {
                    InitAxis(child);
                }
            }

            switch (ternaryAxis.AxisAlignment)
            {
                case TernaryAxisAlignment.Default:
                    return availableSize;

                case TernaryAxisAlignment.ZAxisAlignment:
                    {    
                        ternaryAxis.Measure(new Size(availableSize.Width, availableSize.Height));
                    }
                    break;

                case TernaryAxisAlignment.YAxisAlignment:
                    {
                        ternaryAxis.Measure(new Size(availableSize.Width, availableSize.Height));
                    }
                    break;

                case TernaryAxisAlignment.XAxisAlignment:
                    {
                        ternaryAxis.Measure(new Size(availableSize.Width, availableSize.Height));

                        // The height is the axis's desired width because arrange turns this axis
                        // by -90 degrees.
                        return new Size(availableSize.Width, ternaryAxis.DesiredSize.Width);
                    }
            }       

            return availableSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            switch (ternaryAxis.AxisAlignment)
            {
                case TernaryAxisAlignment.ZAxisAlignment:
                    {
                        // Angle of the diagonal from vertical: a 300 by 400 size gives atan(0.75),
                        // about 36.87 degrees, whose cosine is 0.8, so minSide = 400 / 0.8 = 500,
                        // the diagonal's length.
                        double angle = Math.Atan(finalSize.Width / finalSize.Height);
                        
                        var minSide = finalSize.Height / Math.Cos(angle);
                        // A 0 by 0 size makes 0/0, which is NaN, so the length falls back to 0.
                        if(angle.IsNaN()) { minSide = 0; }

                        ternaryAxis.Angle = angle * 180 / Math.PI;
                        // The Z axis hangs from the top right corner, with its thickness taken
                        // from its measured width.
                        ternaryAxis.Arrange(new Rect(finalSize.Width - ternaryAxis.DesiredSize.Width, 0, ternaryAxis.DesiredSize.Width, minSide));
                    }
                    break;
                case TernaryAxisAlignment.YAxisAlignment:
                    {
                        double angle = Math.Atan(finalSize.Width / finalSize.Height);
                        var minSide = finalSize.Height / Math.Cos(angle);
                        if (angle.IsNaN()) { minSide = 0; }

                        // Mirrors the Z case: a negative angle, with the axis anchored at the top
                        // left corner.
                        ternaryAxis.Angle = -(angle * 180 / Math.PI);
                        ternaryAxis.Arrange(new Rect(0, 0, ternaryAxis.DesiredSize.Width, minSide));
                    }
                    break;
                case TernaryAxisAlignment.XAxisAlignment:
                    ternaryAxis.Angle = -90;
                    // Its length is the panel width, and its box starts one thickness to the left
                    // of the origin.
                    ternaryAxis.Arrange(new Rect(-ternaryAxis.DesiredSize.Width, 0, ternaryAxis.DesiredSize.Width, finalSize.Width));
                    return new Size(finalSize.Width, ternaryAxis.DesiredSize.Width);
                default:            
                    ternaryAxis.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Width));
                    return new Size(finalSize.Width, finalSize.Height);
            }

            return new Size(finalSize.Width, finalSize.Height);
        }
    }
}
