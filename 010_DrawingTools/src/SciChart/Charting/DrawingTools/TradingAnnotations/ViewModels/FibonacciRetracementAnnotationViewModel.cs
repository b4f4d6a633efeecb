/*
 * Names FibonacciRetracementAnnotationForMvvm as the view built for this view model; everything
 * else comes from TradingAnnotationViewModel.
 */
using System;

namespace SciChart.Charting.DrawingTools.TradingAnnotations.ViewModels
{
    public class FibonacciRetracementAnnotationViewModel : TradingAnnotationViewModel
    {
        public override Type ViewType
        {
            get
            {
                return typeof(FibonacciRetracementAnnotationForMvvm);
            }
        }
    }
}
