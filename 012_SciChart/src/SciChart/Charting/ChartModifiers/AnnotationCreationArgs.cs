using System;

using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals.Annotations;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Event data for an annotation the user has created, carrying the annotation instance itself.
    /// </summary>
    public class AnnotationCreationArgs : EventArgs
    {
        /// <summary>
        /// The Annotation which was created. You may bind this instance to Collections in your ViewModel and it will update that the user dragged/created itself
        /// </summary>
        public AnnotationBase NewAnnotation { get; private set; }

        public AnnotationCreationArgs(AnnotationBase annotation)
        {
            NewAnnotation = annotation;
        }
    }

    /// <summary>
    /// Event data for an annotation the user has created when annotations are handled through view
    /// models. Unlike AnnotationCreationArgs, the value can be reassigned after construction.
    /// </summary>
    public class AnnotationCreationMVVMArgs : EventArgs
    {
        /// <summary>
        /// The ViewModel which was created. You may bind this instance to Collections in your ViewModel and it will update that the user dragged/created itself
        /// </summary>
        public IAnnotationViewModel NewAnnotationViewModel { get; set; }

        public AnnotationCreationMVVMArgs(IAnnotationViewModel viewModel)
        {
            NewAnnotationViewModel = viewModel;
        }
    }
}
