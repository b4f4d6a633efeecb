/*
 * Canvas that stays almost invisible yet hit-testable, and sizes itself to reach the farthest
 * right and bottom edge of children placed with both Canvas.Left and Canvas.Top.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SciChart.Charting.Themes
{
    public class ModifierPopupCanvas : Canvas
    {
        public ModifierPopupCanvas()
        {
            // Alpha 1 of 255 shows nothing, but a non-null brush makes the whole area take mouse
            // hits.
            Background = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
        }

        protected override Size MeasureOverride(Size constraint)
        {
            var desiredSize = new Size();
        
            foreach (UIElement child in Children)
            {
                Size size = new Size(Double.PositiveInfinity, Double.PositiveInfinity);
                child.Measure(size);
            }

            if (InternalChildren.Count > 0)
            {
                // Children lacking Left or Top are ignored; if none remain, the size stays 0 by 0.
                var children = InternalChildren.OfType<UIElement>().Where((es) => !double.IsNaN(Canvas.GetLeft(es)) && !double.IsNaN(Canvas.GetTop(es)));

                if (children.Any())
                {
                    // For example, Left 10 plus width 50 gives 60.
                    desiredSize.Width = children.Max((et) => et.DesiredSize.Width + Canvas.GetLeft(et));
                    desiredSize.Height = children.Max((eu) => eu.DesiredSize.Height + Canvas.GetTop(eu));
                }
            }

            return desiredSize;
        }
    }
}
