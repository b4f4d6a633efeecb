/*
 * Builds trading annotations point by point from mouse input. On each handled mouse up, the
 * cursor's pixel position is converted to data values through the X and Y axes and added as a base
 * point; the first click creates the annotation. Between clicks, mouse moves update the point at
 * the current count so the shape follows the cursor. A brush annotation differs: mouse down
 * creates it with its first point, and mouse up adds the closing point. A change of AnnotationType
 * hands any annotation still being drawn to OnAnnotationCreated and clears it.
 */
using System;
using System.Windows;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.DrawingTools.TradingAnnotations;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Core.Utility.Mouse;

namespace SciChart.Charting.DrawingTools.TradingModifiers
{
    [LicenseProvider(typeof(AnnotationQuasaliaLicenseProvider))]
    public class TradingAnnotationCreationModifier : AnnotationCreationModifier
    {
        /// <summary>
        /// Pixel position of the latest click relative to ModifierSurface; each handler overwrites
        /// it before converting it to data values.
        /// </summary>
        private Point _refAnchorPoint;
        /// <summary>
        /// Count of base points placed so far: set to 1 on creation and raised by one on each later
        /// mouse up, then passed to UpdateBasePoint as the index the cursor moves.
        /// </summary>
        private int _builderAnchorPoints;
        /// <summary>
        /// True between a brush mouse down and the next handled mouse up, so mouse up can tell a
        /// release with a recorded press from one without.
        /// </summary>
        private bool _isDragging;

        static TradingAnnotationCreationModifier()
        {
            // Makes any change of AnnotationType on this modifier run OnAnnotationTypeChanged; the
            // default stays null.
            AnnotationTypeProperty.OverrideMetadata(typeof(TradingAnnotationCreationModifier), new PropertyMetadata(null, OnAnnotationTypeChanged));
        }

        public override void OnModifierMouseMove(ModifierMouseArgs mouseEventArgs)
        {
            // Moves only reshape an annotation already started, so nothing happens for non-trading
            // types or before the first point creates an attached annotation.
            var isTradingAnnotation = typeof(ITradingAnnotation).IsAssignableFrom(AnnotationType);
            if (!isTradingAnnotation || Annotation == null || !Annotation.IsAttached)
            {
                return;
            }

            var position = GetPointRelativeTo(mouseEventArgs.MousePoint, ModifierSurface);

            var tradingAnnotation = Annotation as ITradingAnnotation;
            if (tradingAnnotation == null)
            {
                return;
            }

            IComparable x1, y1;
            {
                x1 = GetXAxis(XAxisId).GetDataValue(position.X);
                y1 = GetYAxis(YAxisId).GetDataValue(position.Y);
            }

            // The count is the index, e.g. 1 after the first click and 2 after the second, so each
            // click moves the cursor's target on by one.
            tradingAnnotation.UpdateBasePoint(_builderAnchorPoints, x1, y1);
        }

        public override void OnModifierMouseDown(ModifierMouseArgs mouseButtonEventArgs)
        {
            var isTradingAnnotation = typeof(ITradingAnnotation).IsAssignableFrom(AnnotationType);
            // Only brush annotations start on mouse down; every other trading type is built from
            // mouse ups alone.
            if (!isTradingAnnotation
                || AnnotationType != typeof(BrushAnnotation)
                || !MatchesExecuteOn(mouseButtonEventArgs.MouseButtons, mouseButtonEventArgs.Modifier)
                || !mouseButtonEventArgs.IsMaster)
            {
                return;
            }

            _isDragging = true;

            if (Annotation == null)
            {
                _refAnchorPoint = GetPointRelativeTo(mouseButtonEventArgs.MousePoint, ModifierSurface);

                var tradingAnnotation = Annotation as ITradingAnnotation;
                if (tradingAnnotation == null)
                {
                    // Annotation was null on entry, so creation always runs here; a result that is
                    // not a trading annotation ends the handler with no point placed.
                    Annotation = CreateAnnotation(AnnotationType, AnnotationStyle);
                    tradingAnnotation = Annotation as ITradingAnnotation;
                    if (tradingAnnotation == null)
                    {
                        return;
                    }

                    // The handler below removes this subscription when the annotation reports it
                    // is complete.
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
            var isTradingAnnotation = typeof(ITradingAnnotation).IsAssignableFrom(AnnotationType);
            if (!isTradingAnnotation
               || !MatchesExecuteOn(mouseButtonEventArgs.MouseButtons, mouseButtonEventArgs.Modifier)
               || !mouseButtonEventArgs.IsMaster)
            {
                return;
            }

            // A brush release with no recorded press replays mouse down, which creates the
            // annotation; because Annotation is then set, the else branch adds a second point at
            // the same position.
            if (!_isDragging)
            {
                if (AnnotationType == typeof(BrushAnnotation))
                {
                    OnModifierMouseDown(mouseButtonEventArgs);
                }
            }

            var tradingAnnotation = Annotation as ITradingAnnotation;
            // First click for non-brush types: creates the annotation and places its first point
            // at the click.
            if (Annotation == null)
            {
                _refAnchorPoint = GetPointRelativeTo(mouseButtonEventArgs.MousePoint, ModifierSurface);
                tradingAnnotation = Annotation as ITradingAnnotation;
                if (tradingAnnotation == null)
                {
                    Annotation = CreateAnnotation(AnnotationType, AnnotationStyle);
                    tradingAnnotation = Annotation as ITradingAnnotation;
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
                }

                tradingAnnotation.SetBasePoint(x1, y1);
                _builderAnchorPoints = 1;
            }
            else
            {
                var tradingAnnotationChart = Annotation as ITradingAnnotation;
                if (tradingAnnotationChart == null)
                {
                    _isDragging = false;
                    return;
                }

                IComparable x1, y1;
                {
                    // Each later click, and the brush release, fixes a point at the release
                    // position and advances the count, e.g. from 1 to 2.
                    _refAnchorPoint = GetPointRelativeTo(mouseButtonEventArgs.MousePoint, ModifierSurface);
                    x1 = GetXAxis(XAxisId).GetDataValue(_refAnchorPoint.X);
                    y1 = GetYAxis(YAxisId).GetDataValue(_refAnchorPoint.Y);
                    tradingAnnotationChart.SetBasePoint(x1, y1);
                    _builderAnchorPoints++;
                }
                
            }

            _isDragging = false;
        }

        private void OnModifierAnnotationCreated(object sender, AnnotationCreationArgs annotationCreationArgs)
        {
            var annotation = sender as ITradingAnnotation;
            if (annotation != null)
            {
                // Unsubscribes first so a repeated event does not call OnAnnotationCreated twice
                // for the same annotation.
                annotation.AnnotationCreated -= OnModifierAnnotationCreated;
            }

            OnAnnotationCreated();
        }

        private static void OnAnnotationTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var modifier = d as TradingAnnotationCreationModifier;
            if (modifier != null)
            {
                // An annotation still being drawn is handed to OnAnnotationCreated, then
                // Annotation is cleared so the next click creates one of the new type.
                if (modifier.Annotation != null)
                {
                    modifier.OnAnnotationCreated();
                }

                modifier.Annotation = null;
            }
        }
    }
}
