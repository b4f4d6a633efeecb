/*
 * Lets the user draw annotations as view models in an MVVM collection, rather than as chart
 * elements, by clicking on the chart. A mouse-up creates an instance of AnnotationViewModelType,
 * adds it to AnnotationViewModelsCollection and anchors it at the click point. Mouse moves then
 * stretch its second point in data coordinates until the next mouse-up finishes it and raises
 * AnnotationCreated. Anchor-point and line-with-labels view models finish on the first click. The
 * in-progress annotation and its start point persist between the mouse handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Common.Helpers.PropertyAttributes;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Utility.Mouse;

namespace SciChart.Charting.ChartModifiers
{
    public class AnnotationCreationModifierMVVM : ChartModifierBase
    {
        public static readonly DependencyProperty YAxisIdProperty = DependencyProperty.Register("YAxisId", typeof(string),
            typeof(AnnotationCreationModifierMVVM), new PropertyMetadata("DefaultAxisId"));

        public static readonly DependencyProperty XAxisIdProperty = DependencyProperty.Register("XAxisId", typeof(string),
            typeof(AnnotationCreationModifierMVVM), new PropertyMetadata("DefaultAxisId"));

        /// <summary>
        /// The validation callback lets null through and throws for any type that does not
        /// implement IAnnotationViewModel, so CreateAnnotation's cast cannot fail on a type set
        /// through this property.
        /// </summary>
        public static readonly DependencyProperty AnnotationViewModelTypeProperty = DependencyProperty.Register(
            nameof(AnnotationViewModelType), typeof(Type),
            typeof(AnnotationCreationModifierMVVM), new PropertyMetadata(null), (x) =>
            {
                if (x != null && !typeof(IAnnotationViewModel).IsAssignableFrom((Type) x))
                {
                    throw new ArgumentOutOfRangeException(nameof(AnnotationViewModelType), string.Format(Strings.AnnotationViewModelTypeErrorMessage, x.GetType()));
                }

                return true;
            });

        public static readonly DependencyProperty AnnotationViewModelsCollectionProperty = DependencyProperty.Register(
            nameof(AnnotationViewModelsCollection), typeof(ObservableCollection<IAnnotationViewModel>),
            typeof(AnnotationCreationModifierMVVM), new PropertyMetadata(null));

        private Point startPoint;
        private EventHandler<AnnotationCreationMVVMArgs> _annotationCreated;
        public AnnotationCreationModifierMVVM()
        {
            // Each modifier gets its own collection here, because the registered default is null
            // and CreateAnnotation adds to it without a null check.
            SetCurrentValue(AnnotationViewModelsCollectionProperty, new ObservableCollection<IAnnotationViewModel>());
        }

        public event EventHandler<AnnotationCreationMVVMArgs> AnnotationCreated
        {
            add => _annotationCreated += value;
            remove => _annotationCreated -= value;
        }

        public string YAxisId
        {
            get => (string) GetValue(YAxisIdProperty);
            set => SetValue(YAxisIdProperty, value);
        }

        public string XAxisId
        {
            get => (string) GetValue(XAxisIdProperty);
            set => SetValue(XAxisIdProperty, value);
        }

        public Type AnnotationViewModelType
        {
            get => (Type) GetValue(AnnotationViewModelTypeProperty);
            set => SetValue(AnnotationViewModelTypeProperty, value);
        }

        [ShouldNotSerialize]
        public ObservableCollection<IAnnotationViewModel> AnnotationViewModelsCollection
        {
            get => (ObservableCollection<IAnnotationViewModel>) GetValue(AnnotationViewModelsCollectionProperty);
            set => SetValue(AnnotationViewModelsCollectionProperty, value);
        }

        public IAnnotationViewModel Annotation { get; protected set; }

        protected override void OnIsEnabledChanged()
        {
            base.OnIsEnabledChanged();
            // This drops only the reference to the in-progress annotation. An annotation already
            // added to the collection stays there, and the next mouse-up starts a fresh one.
            Annotation = null;
        }

        protected void OnAnnotationCreated() 
        {
            _annotationCreated?.Invoke(this, new AnnotationCreationMVVMArgs(Annotation));

            // Clearing Annotation makes the next mouse-up start a new annotation instead of
            // finishing this one.
            Annotation = null;
        }

        public override void OnModifierMouseMove(ModifierMouseArgs mouseEventArgs)
        {
            // Dragging only updates an annotation that exists and is not selected. Before the
            // first click, or once the user has selected the annotation, moves are ignored.
            if (AnnotationViewModelType == null || Annotation?.IsSelected != false)
            {
                return;
            }
            
            var currentPoint = GetPointRelativeTo(mouseEventArgs.MousePoint, this.ModifierSurface);
            
            UpdateAnnotation(startPoint, currentPoint);
        }

        private void UpdateAnnotation(Point startPoint, Point endPoint)
        {
            var xCalc = GetXAxis(XAxisId).GetCurrentCoordinateCalculator();
            var yCalc = GetYAxis(YAxisId).GetCurrentCoordinateCalculator();
            // On a chart whose X axis is vertical, screen X and Y are swapped so each calculator
            // receives the pixel coordinate along its own axis.
            var invertXy = !xCalc.IsHorizontalAxisCalculator;
            startPoint = PathGeometryHelper.SwapPointXY(startPoint, invertXy);
            endPoint =  PathGeometryHelper.SwapPointXY(endPoint, invertXy);

            Annotation.X1 = xCalc.GetDataValue(startPoint.X);
            Annotation.Y1 = yCalc.GetDataValue(startPoint.Y);

            // Anchor-point view models have a single position, so only X1/Y1 are set. For them the
            // end point is ignored.
            if (!typeof(AnchorPointAnnotationViewModel).IsAssignableFrom(AnnotationViewModelType))
            {
                Annotation.X2 = xCalc.GetDataValue(endPoint.X);
                Annotation.Y2 = yCalc.GetDataValue(endPoint.Y);
            }
        }

        public override void OnModifierMouseUp(ModifierMouseArgs mouseButtonEventArgs)
        {
            if (AnnotationViewModelType == null
                                                || !MatchesExecuteOn(mouseButtonEventArgs.MouseButtons, mouseButtonEventArgs.Modifier) 
                                                || !mouseButtonEventArgs.IsMaster)
            {
                return;
            }

            // A second qualifying click on an unfinished, unselected annotation completes it. Its
            // shape comes from the last mouse move.
            if (Annotation != null && Annotation.IsSelected == false)
            {
                OnAnnotationCreated();
                return;
            }

            if (Annotation != null)
            {
                // If the current annotation was selected, it is deselected and abandoned as the
                // drag target, and a new annotation is started at this click.
                Annotation.IsSelected = false;
            }

            startPoint = GetPointRelativeTo(mouseButtonEventArgs.MousePoint, ModifierSurface);
            
            Annotation = CreateAnnotation(AnnotationViewModelType);

            // Passing the same point twice gives the new annotation zero size until the first
            // mouse move stretches it.
            UpdateAnnotation(startPoint, startPoint);

            // These types are complete after one click. For example, an anchor-point annotation
            // gets X1/Y1 from the click and the event fires at once, leaving Annotation null.
            if (typeof(AnchorPointAnnotationViewModel).IsAssignableFrom(AnnotationViewModelType)
                || typeof(LineAnnotationWithLabelsBaseViewModel).IsAssignableFrom(AnnotationViewModelType))
            {
                OnAnnotationCreated();
            }
        }

        protected virtual IAnnotationViewModel CreateAnnotation(Type annotationType)
        {
            // Activator.CreateInstance needs a public parameterless constructor on the type.
            // Adding the item to the collection is what makes it part of the bound annotations.
            IAnnotationViewModel item = (IAnnotationViewModel) Activator.CreateInstance(annotationType);
            item.XAxisId = this.XAxisId;
            AnnotationViewModelsCollection.Add(item);
            item.YAxisId = this.YAxisId;
            return item;
        }
    }
}
