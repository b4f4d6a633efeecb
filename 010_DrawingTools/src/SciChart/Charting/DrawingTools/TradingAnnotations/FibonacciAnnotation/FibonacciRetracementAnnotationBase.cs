/*
 * Builds a two-point Fibonacci retracement drawing from two child annotations, a dashed line and a
 * FibonacciTableAnnotation, and keeps both spanning the same pair of data points. The first
 * attached call to the public SetBasePoint adds the children with both ends at the given point. A
 * later call, once two children exist, moves the second end, marks the drawing created and
 * re-syncs. Pixel-based and data-based updates all reach the index-based SetBasePoint, which moves
 * one end of both children. When the time-frame flag is set, Update re-derives data values from
 * stored screen positions.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Core.Extensions;

namespace SciChart.Charting.DrawingTools.TradingAnnotations.FibonacciAnnotation
{
    [LicenseProvider(typeof(SciChart.Charting.Licensing.AnnotationQuasaliaLicenseProvider))]
    public class FibonacciRetracementAnnotationBase : TradingAnnotationBase, IFibonacciRetracementAnnotation
    {
        protected override void SetBasePoint(Point newPoint, int index, Charting.Visuals.Axes.IAxis xAxis, Charting.Visuals.Axes.IAxis yAxis)
        {
            base.SetBasePoint(newPoint, index, xAxis, yAxis);

            // Pixel positions are turned into data values on the given axes, so the children are
            // always positioned in data space.
            var xDataValue = FromCoordinate(newPoint.X, xAxis);
            var yDataValue = FromCoordinate(newPoint.Y, yAxis);
            SetBasePoint(xDataValue, yDataValue, index);
        }

        protected override void SetBasePoint(IComparable xDataValue, IComparable yDataValue, int index)
        {
            var lineAnnotation = Annotations.FirstOrDefault(x => x is LineAnnotation);
            var tableAnnotation = Annotations.FirstOrDefault(x => x is FibonacciTableAnnotation);

            // Until the public SetBasePoint has added the children, updates are dropped rather
            // than stored.
            if (lineAnnotation == null || tableAnnotation == null)
            {
                return;
            }

            // Index 0 is the anchor end; any other index, including the 2 passed by the public
            // SetBasePoint, moves the second end.
            if (index == 0)
            {
                lineAnnotation.X1 = xDataValue;
                lineAnnotation.Y1 = yDataValue;
                tableAnnotation.X1 = xDataValue;
                tableAnnotation.Y1 = yDataValue;
                return;
            }

            lineAnnotation.X2 = xDataValue;
            lineAnnotation.Y2 = yDataValue;
            tableAnnotation.X2 = xDataValue;
            tableAnnotation.Y2 = yDataValue;
        }

        public override void SetBasePoint(IComparable x, IComparable y)
        {
            base.SetBasePoint(x, y);

            if (IsAttached)
            {
                var annotationCount = Annotations.Count();
                // Any count other than two means creation has not started, so the children are
                // added with zero length at this point. Exactly two means this call is the
                // finishing point.
                if (annotationCount != 2)
                {
                    var annotation = new LineAnnotation
                    {
                        X1 = x,
                        Y1 = y,
                        X2 = x,
                        Y2 = y
                    };
                    
                    annotation.StrokeDashArray = new DoubleCollection()
                    {
                        2,
                        4
                    }; 
                    annotation.StrokeThickness = 2;
                    annotation.Stroke = new SolidColorBrush(Color.FromArgb(0xff,0xba,0xba,0xba));
                    annotation.Opacity = 0.5;
                    
                    annotation.IsEditable = true;
                    Panel.SetZIndex(annotation, 1);
                    
                    var tableAnnotation = new FibonacciTableAnnotation
                    {
                        X1 = x,
                        Y1 = y,
                        X2 = x,
                        Y2 = y,
                    };
                    
                    // Only the line, not the table, is flagged as a moving part.
                    SetMovingPart(annotation, true);
                    Annotations.Add(annotation);
                    Annotations.Add(tableAnnotation);
                }
                else
                {
                    UpdateBasePoint(2, x, y);
                    // OnAnnotationCreated runs before RecalculateBasePoints, which reapplies every
                    // base point from its screen position and refreshes.
                    OnAnnotationCreated();
                    RecalculateBasePoints();
                }
            }
        }

        public FibonacciRetracementAnnotationBase()
            : base()
        {
            BasePointsCount = 2;
        }

        public override void Update(Numerics.CoordinateCalculators.ICoordinateCalculator<double> xCoordinateCalculator, Numerics.CoordinateCalculators.ICoordinateCalculator<double> yCoordinateCalculator)
        {
            base.Update(xCoordinateCalculator, yCoordinateCalculator);
            if (IsLoaded)
            {
                if (_timeFrameWasChanged)
                {
                    // The flag is cleared inside RecalculateBasePoints, so this runs once per
                    // time-frame change, not on every update.
                    RecalculateBasePoints();
                }
            }
        }

        private void RecalculateBasePoints()
        {
            // Each base point is read in pixels, mapped through the current axes back to data
            // values and reapplied by its index. This keeps both ends on screen after the axes
            // change.
            var points = GetBasePoints();
            for (int i = 0; i < points.Length; i++)
            {
                var point = points[i];
                SetBasePoint(FromCoordinate(point.X, XAxis), FromCoordinate(point.Y, YAxis), i);
            }
            _timeFrameWasChanged = false;
            Refresh();
        }

        public override void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
            base.UpdateBasePoint(index, x, y);
            if (IsAttached)
            {
                SetBasePoint(x, y, index);

                // Once created, SetBasePoint above has already moved the right end, so only a
                // redraw is needed.
                if (IsCreated)
                {
                    TryUpdate(XAxis.GetCurrentCoordinateCalculator(), YAxis.GetCurrentCoordinateCalculator());
                    return;
                }
                
                if (Annotations == null) return;
                var annotation = Annotations.FirstOrDefault(a => a is LineAnnotation);
                var tableAnnotation = Annotations.FirstOrDefault(a => a is FibonacciTableAnnotation);
                if (annotation == null || tableAnnotation == null) return;
                
                // While the drawing is still being made, the second end of both children follows
                // the given point whatever index was passed.
                annotation.X2 = x;
                annotation.Y2 = y;
                tableAnnotation.X2 = x;
                tableAnnotation.Y2 = y;

                TryUpdate(XAxis.GetCurrentCoordinateCalculator(), YAxis.GetCurrentCoordinateCalculator());
            }
        }
    }
}
