/*
 * Composite annotation styled by its own type key. Each instance starts with its own empty
 * observable collection of child annotations, set without overriding bindings.
 */
namespace SciChart.Charting.Visuals.Annotations
{
    public class CompositeAnnotationForMvvm : CompositeAnnotation
    {
        public CompositeAnnotationForMvvm()
        {
            this.DefaultStyleKey = typeof(CompositeAnnotationForMvvm);
            this.SetCurrentValue(AnnotationsProperty, new System.Collections.ObjectModel.ObservableCollection<IAnnotation>());
        }
    }
}
