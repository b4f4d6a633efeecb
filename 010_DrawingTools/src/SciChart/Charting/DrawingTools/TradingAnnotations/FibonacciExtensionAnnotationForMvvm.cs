/*
 * Extends FibonacciExtensionAnnotation so that it resolves its template from a style keyed by this
 * type.
 */
using SciChart.Charting;
using SciChart.Charting.DrawingTools.TradingAnnotations.FibonacciAnnotation;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    public class FibonacciExtensionAnnotationForMvvm : FibonacciExtensionAnnotation
    {
        public FibonacciExtensionAnnotationForMvvm()
        {
            // The base constructor runs first, so this assignment overrides whatever key the base
            // chose.
            DefaultStyleKey = typeof(FibonacciExtensionAnnotationForMvvm);
        }
    }
}
