using System;

namespace SciChart.Charting.DrawingTools.TradingAnnotations.ViewModels
{
    /// <summary>
    /// A free-hand brush stroke; it only names the view type that draws it.
    /// </summary>
    public class BrushAnnotationViewModel : TradingAnnotationViewModel
    {
        public override Type ViewType
        {
            get
            {
                return typeof(BrushAnnotationForMvvm);
            }
        }
    }
}
