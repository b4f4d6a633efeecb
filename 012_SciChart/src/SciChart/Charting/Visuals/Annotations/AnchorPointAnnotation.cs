/*
 * Annotations that turn pixel coordinates into a position on the canvas in PlaceAnnotation, which
 * AnnotationBase calls each time it shows one. The anchor-point kinds (text, custom content, axis
 * marker) sit at the single point X1, Y1, shifted by their anchors. The box spans X1, Y1 to X2,
 * Y2. A change of either anchor refreshes placement at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// An annotation at one point (X1, Y1), which it is placed on by its anchor points: its left,
    /// centre or right, and its top, centre or bottom, sit on the point.
    /// </summary>
    public abstract class AnchorPointAnnotation : AnnotationBase
    {
        /// <summary>
        /// Defaults Left and Top put the top left corner on the point. Changing either anchor runs
        /// OnAnchorPointChanged.
        /// </summary>
        public static readonly DependencyProperty HorizontalAnchorPointProperty = DependencyProperty.Register("HorizontalAnchorPoint", typeof(HorizontalAnchorPoint), typeof(AnchorPointAnnotation), new PropertyMetadata(HorizontalAnchorPoint.Left, OnAnchorPointChanged));

        public static readonly DependencyProperty VerticalAnchorPointProperty = DependencyProperty.Register("VerticalAnchorPoint", typeof(VerticalAnchorPoint), typeof(AnchorPointAnnotation), new PropertyMetadata(VerticalAnchorPoint.Top, OnAnchorPointChanged));

        public HorizontalAnchorPoint HorizontalAnchorPoint
        {
            get { return (HorizontalAnchorPoint)GetValue(HorizontalAnchorPointProperty); }
            set { SetValue(HorizontalAnchorPointProperty, value); }
        }

        public VerticalAnchorPoint VerticalAnchorPoint
        {
            get { return (VerticalAnchorPoint)GetValue(VerticalAnchorPointProperty); }
            set { SetValue(VerticalAnchorPointProperty, value); }
        }

        /// <summary>
        /// How far the annotation's left edge lies left of its point.
        /// </summary>
        public double HorizontalOffset
        {
            // Example: with ActualWidth 80, Center gives 40 and Right gives 80. The value is 0
            // until the annotation has been laid out, because it is based on the actual size.
            get { return HorizontalAnchorPoint == HorizontalAnchorPoint.Center ? ActualWidth / 2 : HorizontalAnchorPoint == HorizontalAnchorPoint.Right ? ActualWidth : 0d; }
        }

        /// <summary>
        /// How far the annotation's top edge lies above its point.
        /// </summary>
        public double VerticalOffset
        {
            get { return VerticalAnchorPoint == VerticalAnchorPoint.Center ? ActualHeight / 2 : VerticalAnchorPoint == VerticalAnchorPoint.Bottom ? ActualHeight : 0d; }
        }

        public override bool IsResizable
        {
            get { return false; }
        }

        /// <summary>
        /// Only one base point is returned, so MoveAnnotationTo and SetBasePoint move only X1 and
        /// Y1; X2 and Y2 play no part in placing these annotations.
        /// </summary>
        protected override Point[] GetBasePoints(AnnotationCoordinates coordinates)
        {
            return new[] { new Point(coordinates.X1Coord, coordinates.Y1Coord) };
        }

        protected override void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            // Example: a point at (100, 50) with Center anchors and a size of 80x20 gives Left 60
            // and Top 40.
            Canvas.SetLeft(this, coordinates.X1Coord - HorizontalOffset);
            Canvas.SetTop(this, coordinates.Y1Coord - VerticalOffset);
        }

        /// <summary>
        /// Refresh recomputes the coordinates and calls PlaceAnnotation again, which reads the new
        /// offsets.
        /// </summary>
        private static void OnAnchorPointChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AnnotationBase)d).Refresh();
        }
    }

    /// <summary>
    /// A text at (X1, Y1); the user may edit it when <see cref="AnnotationBase.CanEditText"/> is set.
    /// </summary>
    public class TextAnnotation : AnchorPointAnnotation
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextAnnotation), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(TextAnnotation), new PropertyMetadata(TextAlignment.Left));

        public TextAnnotation()
        {
            // Replaces the AnnotationBase key set by the base constructor, so this type's own
            // theme style is used.
            DefaultStyleKey = typeof(TextAnnotation);
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }
    }

    /// <summary>
    /// Any content at (X1, Y1).
    /// </summary>
    public class CustomAnnotation : AnchorPointAnnotation
    {
        public CustomAnnotation()
        {
            DefaultStyleKey = typeof(CustomAnnotation);
        }
    }

    /// <summary>
    /// A marker on the Y axis at Y1 that shows the value there, as the axis formats cursor values.
    /// </summary>
    public class AxisMarkerAnnotation : AnchorPointAnnotation
    {
        public static readonly DependencyProperty FormattedValueProperty = DependencyProperty.Register("FormattedValue", typeof(string), typeof(AxisMarkerAnnotation), new PropertyMetadata(string.Empty));

        public AxisMarkerAnnotation()
        {
            DefaultStyleKey = typeof(AxisMarkerAnnotation);
            // By default the marker goes on the Y axis' modifier canvas, centred vertically on Y1.
            // SetCurrentValue lets a value the user sets later replace these defaults.
            SetCurrentValue(AnnotationCanvasProperty, AnnotationCanvas.YAxis);
            SetCurrentValue(VerticalAnchorPointProperty, VerticalAnchorPoint.Center);
        }

        public string FormattedValue
        {
            get { return (string)GetValue(FormattedValueProperty); }
            set { SetValue(FormattedValueProperty, value); }
        }

        protected override void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            var axis = YAxis;
            // Uses the axis' LabelProvider and falls back to DefaultLabelProvider. With no Y axis
            // both are null, and Y1.ToString() is used instead.
            var labelProvider = axis?.LabelProvider ?? axis?.DefaultLabelProvider;
            // A null Y1 shows as an empty string rather than failing in the formatter.
            SetCurrentValue(FormattedValueProperty, Y1 == null ? string.Empty : labelProvider != null ? labelProvider.FormatCursorLabel(Y1) : Y1.ToString());
            // The marker is pinned to the canvas' left edge; only its vertical position follows
            // Y1, and X1 is ignored.
            Canvas.SetLeft(this, 0);
            Canvas.SetTop(this, coordinates.Y1Coord - VerticalOffset);
        }

        protected override bool IsInBounds(AnnotationCoordinates coordinates, IAnnotationCanvas canvas)
        {
            // Only Y is checked. Example: on a canvas 300 high, Y1Coord 320 fails this test, so
            // Update hides the marker through MakeInvisible.
            return coordinates.Y1Coord >= 0 && coordinates.Y1Coord <= canvas.ActualHeight;
        }
    }

    /// <summary>
    /// A box between the points (X1, Y1) and (X2, Y2).
    /// </summary>
    public class BoxAnnotation : AnnotationBase
    {
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(BoxAnnotation), new PropertyMetadata(default(CornerRadius)));

        public BoxAnnotation()
        {
            DefaultStyleKey = typeof(BoxAnnotation);
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        protected override void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            // Taking the minimum keeps the box the right way round whichever corner comes first.
            // Example: X1Coord 200 and X2Coord 50 give Left 50 and Width 150.
            Canvas.SetLeft(this, Math.Min(coordinates.X1Coord, coordinates.X2Coord));
            Canvas.SetTop(this, Math.Min(coordinates.Y1Coord, coordinates.Y2Coord));
            Width = Math.Abs(coordinates.X2Coord - coordinates.X1Coord);
            // Width and Height are set as local values on every placement, so they replace any
            // size a style gives the box.
            Height = Math.Abs(coordinates.Y2Coord - coordinates.Y1Coord);
        }
    }
}
