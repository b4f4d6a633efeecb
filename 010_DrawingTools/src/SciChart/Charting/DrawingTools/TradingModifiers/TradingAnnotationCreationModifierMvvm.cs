/*
 * Builds trading annotation view models point by point from mouse input. On each handled mouse up,
 * the cursor's pixel position is converted to data values through the X and Y axes and added as a
 * base point; the first click creates the view model. Mouse moves update the point at the current
 * count, and a brush view model starts on mouse down and gets its closing point on mouse up. Moves
 * stop once the view model in progress is selected, and any change of IsEnabled drops it. A change
 * of AnnotationViewModelType deselects every view model in AnnotationViewModelsCollection and
 * marks each editable.
 */
using System;
using System.Windows;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.DrawingTools.TradingAnnotations.ViewModels;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Core.Extensions;
using SciChart.Core.Utility.Mouse;

namespace SciChart.Charting.DrawingTools.TradingModifiers
{
    [LicenseProvider(typeof(AnnotationQuasaliaLicenseProvider))]
    public class TradingAnnotationCreationModifierMvvm : AnnotationCreationModifierMVVM
    {
        /// <summary>
        /// Pixel position of the latest click relative to ModifierSurface.
        /// </summary>
        private Point _refAnchorPoint;
        /// <summary>
        /// Base points placed so far; passed to UpdateBasePoint as the index the cursor moves, 1
        /// after the first click.
        /// </summary>
        private int _builderAnchorPoints;
        /// <summary>
        /// Set by a brush mouse down and cleared by the next handled mouse up.
        /// </summary>
        private bool _isDragging;

        static TradingAnnotationCreationModifierMvvm()
        {
            // Makes any change of AnnotationViewModelType on this modifier run
            // OnAnnotationViewModelTypeChanged; the default stays null.
            AnnotationViewModelTypeProperty.OverrideMetadata(typeof(TradingAnnotationCreationModifierMvvm), new PropertyMetadata(null, OnAnnotationViewModelTypeChanged));
        }

        protected override void OnIsEnabledChanged()
        {
            // Drops the view model in progress on any IsEnabled change, so the next click starts a
            // new one.
            Annotation = null;
        }

        public override void OnModifierMouseMove(ModifierMouseArgs mouseEventArgs)
        {
            // A null view-model type means there is nothing to draw.
            var noViewModelType = AnnotationViewModelType == null;
            // Once the view model in progress is selected, moves no longer change its points.
            if (noViewModelType || Annotation == null || Annotation.IsSelected)
            {
                return;
            }

            var position = GetPointRelativeTo(mouseEventArgs.MousePoint, ModifierSurface);

            var tradingAnnotation = Annotation as ITradingAnnotationViewModel;
            if (tradingAnnotation == null)
            {
                return;
            }
            IComparable x1, y1;
            {
                x1 = GetXAxis(XAxisId).GetDataValue(position.X);
                y1 = GetYAxis(YAxisId).GetDataValue(position.Y);
            }

            // E.g. after two clicks the count is 2, so moves update point 2 until the third click
            // fixes it and raises the count to 3.
            tradingAnnotation.UpdateBasePoint(_builderAnchorPoints, x1, y1);
        }

        public override void OnModifierMouseDown(ModifierMouseArgs mouseButtonEventArgs)
        {
            var noViewModelType = AnnotationViewModelType == null;
            // Only BrushAnnotationViewModel starts on press; every other type starts on its first
            // release.
            if (noViewModelType
                || AnnotationViewModelType != typeof(BrushAnnotationViewModel)
                || !MatchesExecuteOn(mouseButtonEventArgs.MouseButtons, mouseButtonEventArgs.Modifier)
                || !mouseButtonEventArgs.IsMaster)
            {
                return;
            }

            _isDragging = true;

            if (Annotation == null)
            {
                _refAnchorPoint = GetPointRelativeTo(mouseButtonEventArgs.MousePoint, ModifierSurface);

                var tradingAnnotation = Annotation as ITradingAnnotationViewModel;
                if (tradingAnnotation == null)
                {
                    // Creates the view model from its type alone; a result that is not a trading
                    // view model ends the handler with no point placed.
                    Annotation = CreateAnnotation(AnnotationViewModelType);
                    tradingAnnotation = Annotation as ITradingAnnotationViewModel;
                    if (tradingAnnotation == null)
                    {
                        return;
                    }

                    // Removed again in OnModifierAnnotationCreated when the view model reports
                    // completion.
                    tradingAnnotation.AnnotationCreated += OnModifierAnnotationCreated;
                }

                IComparable x1, y1;
                {
                    x1 = GetXAxis(XAxisId).GetDataValue(_refAnchorPoint.X);
                    y1 = GetYAxis(YAxisId).GetDataValue(_refAnchorPoint.Y);
                }

                tradingAnnotation.SetBasePoint(x1, y1);
                _builderAnchorPoints = 1;
            }
        }

        public override void OnModifierMouseUp(ModifierMouseArgs mouseButtonEventArgs)
        {
            var noViewModelType = AnnotationViewModelType == null;
            if (noViewModelType
               || !MatchesExecuteOn(mouseButtonEventArgs.MouseButtons, mouseButtonEventArgs.Modifier)
               || !mouseButtonEventArgs.IsMaster)
            {
                return;
            }

            // A brush release without a recorded press replays mouse down to create the view
            // model; because Annotation is then set, the else branch adds a second point at the
            // same position.
            if (!_isDragging)
            {
                if (AnnotationViewModelType == typeof(BrushAnnotationViewModel))
                {
                    OnModifierMouseDown(mouseButtonEventArgs);
                    
                    // Clears IsSelected on every annotation of the parent surface after the
                    // replayed press.
                    var parentSurfaceAnnotations = ParentSurface.Annotations;
                    parentSurfaceAnnotations.ForEachDo(a => a.IsSelected = false);
                }
            }
            

            var tradingAnnotation = Annotation as ITradingAnnotationViewModel;
            // First click of a non-brush type: creates the view model and places its first point
            // at the click.
            if (Annotation == null)
            {
                _refAnchorPoint = GetPointRelativeTo(mouseButtonEventArgs.MousePoint, ModifierSurface);
                tradingAnnotation = Annotation as ITradingAnnotationViewModel;
                if (tradingAnnotation == null)
                {
                    Annotation = CreateAnnotation(AnnotationViewModelType);
                    tradingAnnotation = Annotation as ITradingAnnotationViewModel;
                    if (tradingAnnotation == null)
                    {
                        _isDragging = false;
                        return;
                    }
                    tradingAnnotation.AnnotationCreated += OnModifierAnnotationCreated;
                }

                IComparable x1, y1;
                {
                    x1 = GetXAxis(XAxisId).GetDataValue(_refAnchorPoint.X);
                    y1 = GetYAxis(YAxisId).GetDataValue(_refAnchorPoint.Y);
                    tradingAnnotation.SetBasePoint(x1, y1);
                    _builderAnchorPoints = 1;
                }
                
            }
            else
            {
                var tradingAnnotationChart = Annotation as ITradingAnnotationViewModel;
                if (tradingAnnotationChart == null)
                {
                    _isDragging = false;
                    return;
                }

                IComparable x1, y1;
                {
                    // Each later release fixes a point at the release position and advances the
                    // count by one.
                    _refAnchorPoint = GetPointRelativeTo(mouseButtonEventArgs.MousePoint, ModifierSurface);
                    x1 = GetXAxis(XAxisId).GetDataValue(_refAnchorPoint.X);
                    y1 = GetYAxis(YAxisId).GetDataValue(_refAnchorPoint.Y);
                    tradingAnnotationChart.SetBasePoint(x1, y1);
                    _builderAnchorPoints++;
                }

            }

            // Cleared after each handled release, so a following brush release without a press
            // goes through the replay path above.
            _isDragging = false;
        }

        private void OnModifierAnnotationCreated(object sender, AnnotationCreationArgs annotationCreationArgs)
        {
            var annotation = sender as ITradingAnnotationViewModel;
            if (annotation != null)
            {
                // Unsubscribes before calling OnAnnotationCreated so a repeated event for the same
                // view model is not handled twice.
                annotation.AnnotationCreated -= OnModifierAnnotationCreated;
            }

            OnAnnotationCreated();
        }

        private static void OnAnnotationViewModelTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var modifier = d as TradingAnnotationCreationModifierMvvm;
            if (modifier != null)
            {
                // When the type to draw changes, every existing view model is deselected and made
                // editable; Annotation itself is left as it is.
                modifier.AnnotationViewModelsCollection.ForEachDo(annotation =>
                {
                    annotation.IsSelected = false;
                    annotation.IsEditable = true;
                });
            }
        }
    }
}
