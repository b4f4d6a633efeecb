/*
 * Subclasses PolygonAnnotation only so that it can point its default style at this type.
 */
using SciChart.Charting;
using SciChart.Charting.DrawingTools.TradingAnnotations;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    public class PolygonAnnotationForMvvm : PolygonAnnotation
    {
        public PolygonAnnotationForMvvm()
        {
            // Without this line, styling would follow whatever key the base constructor assigned.
            DefaultStyleKey = typeof(PolygonAnnotationForMvvm);
        }
    }
}
