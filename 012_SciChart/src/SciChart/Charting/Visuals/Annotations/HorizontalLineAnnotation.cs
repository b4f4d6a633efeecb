using System.Windows;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// A horizontal line at Y1 across the chart (or, aligned to the left or right, from that edge
    /// to X1).
    /// </summary>
    public class HorizontalLineAnnotation : LineAnnotationWithLabelsBase
    {
        public HorizontalLineAnnotation()
        {
            DefaultStyleKey = typeof(HorizontalLineAnnotation);
            SetCurrentValue(HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
        }

        protected override bool IsVertical
        {
            get { return false; }
        }
    }
}
