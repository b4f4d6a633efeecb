/*
 * Extends FibonacciRetracementAnnotation so that it resolves its template from a style keyed by
 * this type.
 */
using SciChart.Charting;
using SciChart.Charting.DrawingTools.TradingAnnotations.FibonacciAnnotation;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    public class FibonacciRetracementAnnotationForMvvm : FibonacciRetracementAnnotation
    {
        public FibonacciRetracementAnnotationForMvvm()
        {
            // A theme style that targets this type, not the base class, will supply the default
            // look.
            DefaultStyleKey = typeof(FibonacciRetracementAnnotationForMvvm);
        }
    }
}
