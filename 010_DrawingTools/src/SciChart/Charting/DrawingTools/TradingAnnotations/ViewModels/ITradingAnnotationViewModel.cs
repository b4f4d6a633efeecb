/*
 * A view model that is itself a trading annotation and wraps another one through a settable
 * property.
 */
namespace SciChart.Charting.DrawingTools.TradingAnnotations.ViewModels
{
    public interface ITradingAnnotationViewModel : ITradingAnnotation
    {
        ITradingAnnotation Annotation { get; set; }
    }
}
