namespace SciChart.Charting.DrawingTools.TradingAnnotations.FibonacciAnnotation
{
    /// <summary>
    /// A Fibonacci retracement between two points: its table's levels count back from the second
    /// point to the first (<see cref="Models.FibLevel.RetracementLevels"/>).
    /// </summary>
    public class FibonacciRetracementAnnotation : FibonacciRetracementAnnotationBase
    {
    }
}
