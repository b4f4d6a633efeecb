/*
 * A trading annotation that also exposes its moving-line parts as a sequence of annotations.
 */
using SciChart.Charting.Visuals.Annotations;
using System.Collections.Generic;

namespace SciChart.Charting.DrawingTools.TradingAnnotations.FibonacciAnnotation
{
    public interface IFibonacciRetracementAnnotation : ITradingAnnotation
    {
        public IEnumerable<IAnnotation> MovingLinesPartAnnotations { get; }
    }
}
