using System;
using System.Windows;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// A vertical line at X1 across the chart (or, aligned to the top or bottom, from that edge to
    /// Y1), such as a cursor.
    /// </summary>
    public class VerticalLineAnnotation : LineAnnotationWithLabelsBase
    {
        public VerticalLineAnnotation()
        {
            DefaultStyleKey = typeof(VerticalLineAnnotation);
            SetCurrentValue(VerticalAlignmentProperty, VerticalAlignment.Stretch);
        }

        public override bool IsResizable
        {
            get { return false; }
        }

        public override IAxis GetUsedAxis()
        {
            return XAxis;
        }

        protected override IComparable GetLineValue()
        {
            return X1;
        }

        protected override bool IsInBounds(AnnotationCoordinates coordinates, IAnnotationCanvas canvas)
        {
            return coordinates.X1Coord >= 0 && coordinates.X1Coord <= canvas.ActualWidth;
        }

        protected override Point[] GetBasePoints(AnnotationCoordinates coordinates)
        {
            return new[] { new Point(coordinates.X1Coord, double.IsNaN(coordinates.Y1Coord) ? 0 : coordinates.Y1Coord) };
        }

        protected override void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            var canvas = GetCanvas(AnnotationCanvas);
            if (canvas == null)
            {
                return;
            }

            var y = double.IsNaN(coordinates.Y1Coord) ? canvas.ActualHeight : coordinates.Y1Coord;
            var top = VerticalAlignment == VerticalAlignment.Bottom ? y : 0;
            var bottom = VerticalAlignment == VerticalAlignment.Top ? y : canvas.ActualHeight;
            var start = new Point(coordinates.X1Coord, top);
            var end = new Point(coordinates.X1Coord, bottom);
            PlaceLine(canvas, start, end);
            PlaceLabels(start, end);
        }

        protected override void SetBasePoint(Point newPoint, int index, IAxis xAxis, IAxis yAxis)
        {
            var y = Y1;
            base.SetBasePoint(newPoint, 0, xAxis, yAxis);
            Y1 = y;
        }
    }
}
