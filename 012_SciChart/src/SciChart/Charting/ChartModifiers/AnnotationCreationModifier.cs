/*
 * Turns mouse clicks on a chart surface into new annotations in two steps. On a matching mouse up
 * with no unfinished annotation, it creates one of AnnotationType, adds it to the parent surface
 * and puts both base points at the click. Later mouse moves drag base point 1, and the next
 * matching mouse up reports the annotation through AnnotationCreated and clears Annotation.
 * Anchor-point and labelled-line annotations are reported right after the first click. Enabling or
 * disabling the modifier drops the unfinished annotation without removing it from the surface.
 */
using System;
using System.Windows;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Utility.Mouse;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Lets the user draw an annotation of <see cref="AnnotationType"/>: a click puts it on the
    /// surface at the mouse, moves drag its second point, and a second click finishes it (one
    /// point annotations finish on the first click). Each finished annotation is reported by
    /// <see cref="AnnotationCreated"/>.
    /// </summary>
    public class AnnotationCreationModifier : ChartModifierBase
    {
        public static readonly DependencyProperty AnnotationTypeProperty = DependencyProperty.Register("AnnotationType", typeof(Type), typeof(AnnotationCreationModifier), new PropertyMetadata(null));

        public static readonly DependencyProperty AnnotationStyleProperty = DependencyProperty.Register("AnnotationStyle", typeof(Style), typeof(AnnotationCreationModifier), new PropertyMetadata(null));

        /// <summary>
        /// New annotations are bound to the axes with these ids.
        /// </summary>
        public static readonly DependencyProperty XAxisIdProperty = DependencyProperty.Register("XAxisId", typeof(string), typeof(AnnotationCreationModifier), new PropertyMetadata(AxisCore.DefaultAxisId));

        public static readonly DependencyProperty YAxisIdProperty = DependencyProperty.Register("YAxisId", typeof(string), typeof(AnnotationCreationModifier), new PropertyMetadata(AxisCore.DefaultAxisId));

        private Point _startPoint;

        public event EventHandler<AnnotationCreationArgs> AnnotationCreated;

        public Type AnnotationType
        {
            get { return (Type)GetValue(AnnotationTypeProperty); }
            set { SetValue(AnnotationTypeProperty, value); }
        }

        public Style AnnotationStyle
        {
            get { return (Style)GetValue(AnnotationStyleProperty); }
            set { SetValue(AnnotationStyleProperty, value); }
        }

        public string XAxisId
        {
            get { return (string)GetValue(XAxisIdProperty); }
            set { SetValue(XAxisIdProperty, value); }
        }

        public string YAxisId
        {
            get { return (string)GetValue(YAxisIdProperty); }
            set { SetValue(YAxisIdProperty, value); }
        }

        /// <summary>
        /// The annotation being drawn.
        /// </summary>
        public AnnotationBase Annotation { get; protected set; }

        protected override void OnIsEnabledChanged()
        {
            base.OnIsEnabledChanged();
            // A half-drawn annotation stays on the surface, but it no longer follows the mouse and
            // is never reported.
            Annotation = null;
        }

        public override void OnModifierMouseMove(ModifierMouseArgs mouseEventArgs)
        {
            // Moves do not check ExecuteOn, so the second point follows the mouse whatever button
            // is held. It stops following once the user selects the annotation.
            if (AnnotationType == null || Annotation == null || Annotation.IsSelected)
            {
                return;
            }

            // The point is translated from root-grid coordinates to the modifier surface, the same
            // space as the first point set on the click.
            Annotation.SetBasePoint(GetPointRelativeTo(mouseEventArgs.MousePoint, ModifierSurface), 1);
        }

        public override void OnModifierMouseUp(ModifierMouseArgs mouseButtonEventArgs)
        {
            // Non-master events are ignored, as are clicks with the wrong button or keys.
            if (AnnotationType == null || !MatchesExecuteOn(mouseButtonEventArgs.MouseButtons, mouseButtonEventArgs.Modifier) || !mouseButtonEventArgs.IsMaster)
            {
                return;
            }

            // A second click on an unselected annotation finishes it.
            if (Annotation != null && !Annotation.IsSelected)
            {
                OnAnnotationCreated();
                return;
            }

            // A selected annotation is deselected and left on the surface unreported, and a new
            // annotation is started at this click.
            if (Annotation != null)
            {
                Annotation.IsSelected = false;
            }

            // Both base points are set to the click, so the annotation starts with zero extent
            // until a move sets point 1.
            _startPoint = GetPointRelativeTo(mouseButtonEventArgs.MousePoint, ModifierSurface);
            Annotation = CreateAnnotation(AnnotationType, AnnotationStyle);
            Annotation.SetBasePoint(_startPoint, 0);
            Annotation.SetBasePoint(_startPoint, 1);

            // These types are finished by this one click, so the next click starts a new
            // annotation.
            if (Annotation is AnchorPointAnnotation || Annotation is LineAnnotationWithLabelsBase)
            {
                OnAnnotationCreated();
            }
        }

        /// <summary>
        /// A new annotation of the type and style on the modifier's axes, added to the surface.
        /// </summary>
        protected virtual AnnotationBase CreateAnnotation(Type annotationType, Style annotationStyle)
        {
            // The type needs a public parameterless constructor and must derive from
            // AnnotationBase, or the creation or the cast throws.
            var annotation = (AnnotationBase)Activator.CreateInstance(annotationType);
            // With a null style, the annotation keeps its type's default style.
            if (annotationStyle != null)
            {
                annotation.Style = annotationStyle;
            }
            annotation.XAxisId = XAxisId;
            annotation.YAxisId = YAxisId;
            // ParentSurface must be set here, and adding the annotation at once lets it show while
            // it is being drawn.
            ParentSurface.Annotations.Add(annotation);
            return annotation;
        }

        /// <summary>
        /// Reports the annotation drawn and lets the next click begin another.
        /// </summary>
        protected void OnAnnotationCreated()
        {
            // Handlers receive the annotation before the reference is cleared. The annotation
            // counts as finished even with no handlers.
            AnnotationCreated?.Invoke(this, new AnnotationCreationArgs(Annotation));
            Annotation = null;
        }
    }
}
