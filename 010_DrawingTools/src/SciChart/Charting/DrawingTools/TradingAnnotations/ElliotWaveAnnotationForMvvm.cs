/*
 * Derives from ElliotWaveAnnotation, changing nothing but which default style it looks up.
 */
using SciChart.Charting;
using SciChart.Charting.DrawingTools.TradingAnnotations;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    public class ElliotWaveAnnotationForMvvm : ElliotWaveAnnotation
    {
        public ElliotWaveAnnotationForMvvm()
        {
            // The style lookup now uses this derived type rather than the base type.
            DefaultStyleKey = typeof(ElliotWaveAnnotationForMvvm);
        }
    }
}
