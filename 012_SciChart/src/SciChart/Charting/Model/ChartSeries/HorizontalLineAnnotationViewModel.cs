/*
 * View-model for a horizontal line annotation: adds horizontal alignment and a Y drag step to the
 * labelled-line settings it inherits, and ViewType names HorizontalLineAnnotationForMvvm as the
 * view built for it.
 */
namespace SciChart.Charting.Model.ChartSeries
{
    using System;
    using System.Windows;

    using SciChart.Charting.Visuals.Annotations;

    public class HorizontalLineAnnotationViewModel : LineAnnotationWithLabelsBaseViewModel
    {
        private HorizontalAlignment _horizontalAlignment = HorizontalAlignment.Stretch;
        /// <summary>
        /// Starts at 0, and the setter accepts any double with no range check.
        /// </summary>
        private double _yDragStep = 0;

        public HorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment; }
            set { SetValue(ref _horizontalAlignment, value, "HorizontalAlignment"); }
        }

        public double YDragStep
        {
            get { return _yDragStep; }
            set { SetValue(ref _yDragStep, value, "YDragStep"); }
        }

        /// <summary>
        /// Gets the type of the View for this ViewModel
        /// </summary>
        public override Type ViewType
        {
            get { return typeof(HorizontalLineAnnotationForMvvm); }
        }
    }
}
