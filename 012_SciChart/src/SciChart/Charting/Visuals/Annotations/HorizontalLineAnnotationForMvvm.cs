/*
 * Horizontal line annotation whose default WPF style is keyed by this type.
 */
namespace SciChart.Charting.Visuals.Annotations
{
    public class HorizontalLineAnnotationForMvvm : HorizontalLineAnnotation
    {
        public HorizontalLineAnnotationForMvvm()
        {
            this.DefaultStyleKey = typeof(HorizontalLineAnnotationForMvvm);
        }
    }
}
