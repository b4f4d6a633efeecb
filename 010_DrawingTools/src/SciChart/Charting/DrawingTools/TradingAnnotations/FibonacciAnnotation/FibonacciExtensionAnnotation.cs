namespace SciChart.Charting.DrawingTools.TradingAnnotations.FibonacciAnnotation
{
    /// <summary>
    /// A Fibonacci extension of the move between two points: its table's levels count from the
    /// first point through the second and beyond (<see cref="Models.FibLevel.ExtensionLevels"/>).
    /// </summary>
    public class FibonacciExtensionAnnotation : FibonacciRetracementAnnotationBase
    {
    }
}
