using System;

using SciChart.Charting.Visuals.Annotations;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// Defines a View-Model for the <see cref="CustomAnnotationForMvvm"/> type
    /// </summary>
    public class CustomAnnotationViewModel : AnchorPointAnnotationViewModel
    {
        /// <summary>
        /// Gets the type of the View for this ViewModel
        /// </summary>
        public override Type ViewType
        {
            // This model adds no properties of its own. Everything beyond the view type it maps to
            // comes from AnchorPointAnnotationViewModel.
            get { return typeof(CustomAnnotationForMvvm); }
        }
    }
}
