/*
 * An annotation that carries a collection of child annotations along with it. Attaching it puts
 * its children on the same surface with its axis ids, detaching takes them off, and each Update
 * places them with the same coordinate calculators. When the collection property is replaced, the
 * handler is moved from the old collection to the new one, and the children are moved with it.
 * Later adds and removes in the collection attach and detach children as they happen.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using SciChart.Charting.Numerics.CoordinateCalculators;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// An annotation made of others: its <see cref="Annotations"/> go on the same surface with it,
    /// are placed with it and belong to it.
    /// </summary>
    public class CompositeAnnotation : AnnotationBase
    {
        /// <summary>
        /// The default is null, so the constructor gives each instance its own collection. Setting
        /// it there runs OnAnnotationsChanged, which hooks that collection.
        /// </summary>
        public static readonly DependencyProperty AnnotationsProperty = DependencyProperty.Register("Annotations", typeof(ObservableCollection<IAnnotation>), typeof(CompositeAnnotation), new PropertyMetadata(null, OnAnnotationsChanged));

        public CompositeAnnotation()
        {
            DefaultStyleKey = typeof(CompositeAnnotation);
            SetCurrentValue(AnnotationsProperty, new ObservableCollection<IAnnotation>());
        }

        public ObservableCollection<IAnnotation> Annotations
        {
            get { return (ObservableCollection<IAnnotation>)GetValue(AnnotationsProperty); }
            set { SetValue(AnnotationsProperty, value); }
        }

        public override void OnAttached()
        {
            // Runs before the children attach so that IsAttached is already true; otherwise
            // AttachAnnotation would return early for every child.
            base.OnAttached();
            Annotations?.ToList().ForEach(AttachAnnotation);
        }

        public override void OnDetached()
        {
            // Works in the reverse order of OnAttached: the children come off before the composite
            // itself does.
            Annotations?.ToList().ForEach(DetachAnnotation);
            base.OnDetached();
        }

        public override void Update(ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator)
        {
            base.Update(xCoordinateCalculator, yCoordinateCalculator);
            // The ToList snapshot lets a child's update change the collection without breaking the
            // enumeration.
            Annotations?.ToList().ForEach(annotation => annotation.Update(xCoordinateCalculator, yCoordinateCalculator));
        }

        /// <summary>
        /// Puts a part on the composite's surface, on the composite's axes.
        /// </summary>
        protected virtual void AttachAnnotation(IAnnotation item)
        {
            var annotation = item as AnnotationBase;
            if (annotation != null)
            {
                // Set even while the composite is detached; that child is attached later by
                // OnAttached.
                annotation.ParentAnnotation = this;
            }
            if (!IsAttached || item.IsAttached)
            {
                return;
            }
            // The composite's axis ids replace the child's own, so the calculators passed in
            // Update fit the child.
            item.XAxisId = XAxisId;
            item.YAxisId = YAxisId;
            item.ParentSurface = ParentSurface;
            item.OnAttached();
        }

        protected virtual void DetachAnnotation(IAnnotation item)
        {
            if (item.IsAttached)
            {
                item.OnDetached();
            }
            // Cleared even for a child that was never attached.
            item.ParentSurface = null;
            var annotation = item as AnnotationBase;
            if (annotation != null)
            {
                annotation.ParentAnnotation = null;
            }
        }

        private static void OnAnnotationsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var composite = (CompositeAnnotation)d;
            var oldAnnotations = e.OldValue as ObservableCollection<IAnnotation>;
            if (oldAnnotations != null)
            {
                oldAnnotations.CollectionChanged -= composite.OnAnnotationsCollectionChanged;
                oldAnnotations.ToList().ForEach(composite.DetachAnnotation);
            }
            var newAnnotations = e.NewValue as ObservableCollection<IAnnotation>;
            if (newAnnotations != null)
            {
                newAnnotations.CollectionChanged += composite.OnAnnotationsCollectionChanged;
                newAnnotations.ToList().ForEach(composite.AttachAnnotation);
            }
        }

        private void OnAnnotationsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Old items are handled before new ones, so on a Replace the outgoing child is
            // detached before the incoming one is attached.
            e.OldItems?.Cast<IAnnotation>().ToList().ForEach(DetachAnnotation);
            e.NewItems?.Cast<IAnnotation>().ToList().ForEach(AttachAnnotation);
        }
    }
}
