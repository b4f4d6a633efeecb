using System.Windows;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// A vertical line at X1 across the chart (or, aligned to the top or bottom, from that edge to
    /// Y1), such as a cursor.
    /// </summary>
    public class VerticalLineAnnotation : LineAnnotationWithLabelsBase
    {
        public VerticalLineAnnotation()
        {
            DefaultStyleKey = typeof(VerticalLineAnnotation);
            SetCurrentValue(VerticalAlignmentProperty, VerticalAlignment.Stretch);
        }

        protected override bool IsVertical
        {
            get { return true; }
        }
    }
}
