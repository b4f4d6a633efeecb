/*
 * Vertical line annotation whose default WPF style is keyed by this type.
 */
namespace SciChart.Charting.Visuals.Annotations
{
    public class VerticalLineAnnotationForMvvm : VerticalLineAnnotation
    {
        public VerticalLineAnnotationForMvvm()
        {
            this.DefaultStyleKey = typeof(VerticalLineAnnotationForMvvm);
        }
    }
}
