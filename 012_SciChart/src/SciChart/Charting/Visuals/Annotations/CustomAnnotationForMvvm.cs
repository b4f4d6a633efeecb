/*
 * Custom annotation whose default WPF style is looked up under this type.
 */
namespace SciChart.Charting.Visuals.Annotations
{
    public class CustomAnnotationForMvvm : CustomAnnotation
    {
        public CustomAnnotationForMvvm()
        {
            this.DefaultStyleKey = typeof(CustomAnnotationForMvvm);
        }
    }
}
