/*
 * Axis marker annotation whose default WPF style is looked up under its own type.
 */
namespace SciChart.Charting.Visuals.Annotations
{
    public class AxisMarkerAnnotationForMvvm : AxisMarkerAnnotation
    {
        public AxisMarkerAnnotationForMvvm()
        {
            this.DefaultStyleKey = typeof(AxisMarkerAnnotationForMvvm);
        }
    }
}
