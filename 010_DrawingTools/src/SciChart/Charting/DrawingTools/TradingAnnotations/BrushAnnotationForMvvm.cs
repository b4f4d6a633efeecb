/*
 * Subclasses BrushAnnotation only to give it a distinct default style key.
 */
using SciChart.Charting;
using SciChart.Charting.DrawingTools.TradingAnnotations;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    public class BrushAnnotationForMvvm : BrushAnnotation
    {
        public BrushAnnotationForMvvm()
        {
            // This runs after the base constructor, so it replaces any key set there.
            DefaultStyleKey = typeof(BrushAnnotationForMvvm);
        }
    }
}
