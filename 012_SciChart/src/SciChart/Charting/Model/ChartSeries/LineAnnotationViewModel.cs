using System;

using SciChart.Charting.Visuals.Annotations;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// Defines a View-Model for the <see cref="LineAnnotationForMvvm"/> type
    /// </summary>
    public class LineAnnotationViewModel : LineAnnotationBaseViewModel
    {
        /// <summary>
        /// Gets the type of the View for this ViewModel
        /// </summary>
        public override Type ViewType
        {
            get { return typeof(LineAnnotationForMvvm); }
        }
    }
}
