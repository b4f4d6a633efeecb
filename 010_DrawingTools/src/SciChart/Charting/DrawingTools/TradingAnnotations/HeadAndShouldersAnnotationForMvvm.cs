/*
 * Subclasses HeadAndShouldersAnnotation only so that it can carry its own default style key.
 */
using SciChart.Charting;
using SciChart.Charting.DrawingTools.TradingAnnotations;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    public class HeadAndShouldersAnnotationForMvvm : HeadAndShouldersAnnotation
    {
        public HeadAndShouldersAnnotationForMvvm()
        {
            // This replaces the key from the base constructor, so the base type's implicit style
            // no longer applies.
            DefaultStyleKey = typeof(HeadAndShouldersAnnotationForMvvm);
        }
    }
}
