/*
 * Supplies annotation views built from a collection of annotation view models.
 */
using System.Collections.Generic;
using SciChart.Charting.Visuals.Annotations;
using System.Windows;

namespace SciChart.Charting.Model.ChartSeries
{
    public class AnnotationsSourceCollection : SourceCollectionBase<IAnnotation, IAnnotationViewModel>
    {
        public AnnotationsSourceCollection(IEnumerable<IAnnotationViewModel> collection) : base(collection)
        {
        }
    }
}
