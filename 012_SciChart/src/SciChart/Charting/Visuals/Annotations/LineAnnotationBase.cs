/*
 * Draws straight-line annotations. The base class holds the stroke properties and the template's
 * Line part. It pins the annotation to the top-left of its annotation canvas, sizes it to the
 * whole canvas, and sets the line's ends to the pixel coordinates of the two annotation points.
 * One subclass only adds end-cap properties. The arrow subclass also takes a template polygon and,
 * after the base places the line, rebuilds that polygon as a triangle whose tip sits on the second
 * point. The parts are found in OnApplyTemplate, so until then placement sets only position and
 * size.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// The base of the line annotations: a stroke drawn by the template's line part
    /// (PART_Line), which the annotation spans across its canvas.
    /// </summary>
    public abstract class LineAnnotationBase : AnnotationBase
    {
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(LineAnnotationBase), new PropertyMetadata(Brushes.Black));

        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(LineAnnotationBase), new PropertyMetadata(1d));

        public static readonly DependencyProperty StrokeDashArrayProperty = DependencyProperty.Register("StrokeDashArray", typeof(DoubleCollection), typeof(LineAnnotationBase), new PropertyMetadata(null));

        /// <summary>
        /// Null until OnApplyTemplate finds a Line named PART_Line, and while it is null PlaceLine
        /// leaves the end points unset.
        /// </summary>
        protected Line Line { get; private set; }

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public DoubleCollection StrokeDashArray
        {
            get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The as cast leaves Line null when the part is missing or is not a Line, rather than
            // throwing.
            Line = GetTemplateChild("PART_Line") as Line;
        }

        /// <summary>
        /// The annotation covers its canvas, and its line runs between the two points.
        /// </summary>
        protected void PlaceLine(IAnnotationCanvas canvas, Point start, Point end)
        {
            // Putting the annotation at (0,0) with the canvas's own size makes the line's
            // coordinates equal canvas coordinates. On a 400x300 canvas, the points (10,20) and
            // (390,280) are therefore used as they are, with no offset.
            System.Windows.Controls.Canvas.SetLeft(this, 0);
            System.Windows.Controls.Canvas.SetTop(this, 0);
            Width = canvas.ActualWidth;
            Height = canvas.ActualHeight;
            if (Line != null)
            {
                Line.X1 = start.X;
                Line.Y1 = start.Y;
                Line.X2 = end.X;
                Line.Y2 = end.Y;
            }
        }

        protected override void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            var canvas = GetCanvas(AnnotationCanvas);
            if (canvas != null)
            {
                // Each point is built from one corner of the coordinates, so the first point is
                // (X1Coord, Y1Coord) and the second is (X2Coord, Y2Coord). Nothing is placed when
                // GetCanvas returns no canvas.
                PlaceLine(canvas, new Point(coordinates.X1Coord, coordinates.Y1Coord), new Point(coordinates.X2Coord, coordinates.Y2Coord));
            }
        }
    }

    /// <summary>
    /// A line from (X1, Y1) to (X2, Y2).
    /// </summary>
    public class LineAnnotation : LineAnnotationBase
    {
        public static readonly DependencyProperty StrokeStartLineCapProperty = DependencyProperty.Register("StrokeStartLineCap", typeof(PenLineCap), typeof(LineAnnotation), new PropertyMetadata(PenLineCap.Flat));

        public static readonly DependencyProperty StrokeEndLineCapProperty = DependencyProperty.Register("StrokeEndLineCap", typeof(PenLineCap), typeof(LineAnnotation), new PropertyMetadata(PenLineCap.Flat));

        public LineAnnotation()
        {
            DefaultStyleKey = typeof(LineAnnotation);
        }

        public PenLineCap StrokeStartLineCap
        {
            get { return (PenLineCap)GetValue(StrokeStartLineCapProperty); }
            set { SetValue(StrokeStartLineCapProperty, value); }
        }

        public PenLineCap StrokeEndLineCap
        {
            get { return (PenLineCap)GetValue(StrokeEndLineCapProperty); }
            set { SetValue(StrokeEndLineCapProperty, value); }
        }
    }

    /// <summary>
    /// A line from (X1, Y1) to (X2, Y2) with an arrow head at the second point.
    /// </summary>
    public class LineArrowAnnotation : LineAnnotationBase
    {
        /// <summary>
        /// The head sizes are in pixels, since PlaceAnnotation applies them directly to canvas
        /// coordinates.
        /// </summary>
        public static readonly DependencyProperty HeadLengthProperty = DependencyProperty.Register("HeadLength", typeof(double), typeof(LineArrowAnnotation), new PropertyMetadata(4d));

        public static readonly DependencyProperty HeadWidthProperty = DependencyProperty.Register("HeadWidth", typeof(double), typeof(LineArrowAnnotation), new PropertyMetadata(8d));

        /// <summary>
        /// Null until OnApplyTemplate finds a Polygon named PART_ArrowHead, and while it is null
        /// the head is not rebuilt.
        /// </summary>
        private Polygon _arrowHead;

        public LineArrowAnnotation()
        {
            DefaultStyleKey = typeof(LineArrowAnnotation);
        }

        public double HeadLength
        {
            get { return (double)GetValue(HeadLengthProperty); }
            set { SetValue(HeadLengthProperty, value); }
        }

        public double HeadWidth
        {
            get { return (double)GetValue(HeadWidthProperty); }
            set { SetValue(HeadWidthProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _arrowHead = GetTemplateChild("PART_ArrowHead") as Polygon;
        }

        /// <summary>
        /// The head is a triangle HeadLength long and HeadWidth wide with its tip on the second
        /// point.
        /// </summary>
        protected override void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            // The line is placed first, so it still appears without a head part.
            base.PlaceAnnotation(coordinates);
            if (_arrowHead == null)
            {
                return;
            }

            var tip = new Point(coordinates.X2Coord, coordinates.Y2Coord);
            var direction = tip - new Point(coordinates.X1Coord, coordinates.Y1Coord);
            // When both points coincide, the direction has zero length and cannot be normalized.
            // It stays (0,0), so all three head points fall on the tip.
            if (direction.Length > 0)
            {
                direction.Normalize();
            }
            // Rotating the unit direction by 90 degrees and scaling it by half the width gives the
            // offset to each back corner. For a line from (0,0) to (10,0) with HeadLength 4 and
            // HeadWidth 8, the direction is (1,0), the offset is (0,4) and back is (6,0). The head
            // is then (10,0), (6,4), (6,-4).
            var normal = new Vector(-direction.Y, direction.X) * (HeadWidth / 2);
            var back = tip - direction * HeadLength;
            _arrowHead.Points = new PointCollection { tip, back + normal, back - normal };
        }
    }
}
