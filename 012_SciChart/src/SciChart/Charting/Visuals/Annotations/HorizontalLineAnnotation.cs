using System;
using System.Windows;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// A horizontal line at Y1 across the chart (or, aligned to the left or right, from that edge
    /// to X1).
    /// </summary>
    public class HorizontalLineAnnotation : LineAnnotationWithLabelsBase
    {
        public HorizontalLineAnnotation()
        {
            DefaultStyleKey = typeof(HorizontalLineAnnotation);
            SetCurrentValue(HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
        }

        public override bool IsResizable
        {
            get { return false; }
        }

        public override IAxis GetUsedAxis()
        {
            return YAxis;
        }

        protected override IComparable GetLineValue()
        {
            return Y1;
        }

        protected override bool IsInBounds(AnnotationCoordinates coordinates, IAnnotationCanvas canvas)
        {
            return coordinates.Y1Coord >= 0 && coordinates.Y1Coord <= canvas.ActualHeight;
        }

        protected override Point[] GetBasePoints(AnnotationCoordinates coordinates)
        {
            return new[] { new Point(double.IsNaN(coordinates.X1Coord) ? 0 : coordinates.X1Coord, coordinates.Y1Coord) };
        }

        protected override void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            var canvas = GetCanvas(AnnotationCanvas);
            if (canvas == null)
            {
                return;
            }

            var x = double.IsNaN(coordinates.X1Coord) ? canvas.ActualWidth : coordinates.X1Coord;
            var left = HorizontalAlignment == HorizontalAlignment.Right ? x : 0;
            var right = HorizontalAlignment == HorizontalAlignment.Left ? x : canvas.ActualWidth;
            var start = new Point(left, coordinates.Y1Coord);
            var end = new Point(right, coordinates.Y1Coord);
            PlaceLine(canvas, start, end);
            PlaceLabels(start, end);
        }

        protected override void SetBasePoint(Point newPoint, int index, IAxis xAxis, IAxis yAxis)
        {
            var x = X1;
            base.SetBasePoint(newPoint, 0, xAxis, yAxis);
            X1 = x;
        }
    }
}
