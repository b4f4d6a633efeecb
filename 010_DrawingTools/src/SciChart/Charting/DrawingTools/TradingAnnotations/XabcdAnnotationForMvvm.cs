/*
 * Derives from XabcdAnnotation to give it a separate default style key.
 */
using SciChart.Charting;
using SciChart.Charting.DrawingTools.TradingAnnotations;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    public class XabcdAnnotationForMvvm : XabcdAnnotation
    {
        public XabcdAnnotationForMvvm()
        {
            // This key is set after base construction, so it takes precedence.
            DefaultStyleKey = typeof(XabcdAnnotationForMvvm);
        }
    }
}
