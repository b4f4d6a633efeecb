/*
 * Derives from PitchforkAnnotation, changing only the type used for default style lookup.
 */
using SciChart.Charting;
using SciChart.Charting.DrawingTools.TradingAnnotations;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    public class PitchforkAnnotationForMvvm : PitchforkAnnotation
    {
        public PitchforkAnnotationForMvvm()
        {
            // This assignment overrides any key the base class set earlier in construction.
            DefaultStyleKey = typeof(PitchforkAnnotationForMvvm);
        }
    }
}
