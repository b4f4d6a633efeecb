/*
 * Text annotation whose default WPF style is keyed by this type.
 */
namespace SciChart.Charting.Visuals.Annotations
{
    public class TextAnnotationForMvvm : TextAnnotation
    {
        public TextAnnotationForMvvm()
        {
            this.DefaultStyleKey = typeof(TextAnnotationForMvvm);
        }
    }
}
