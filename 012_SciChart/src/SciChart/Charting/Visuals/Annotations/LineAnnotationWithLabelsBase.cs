using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// A label on a line annotation: its text, or else the formatted value of the line, placed by
    /// <see cref="LabelPlacement"/> at an end or the middle of the line.
    /// </summary>
    public class AnnotationLabel : ContentControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(AnnotationLabel), new PropertyMetadata(null, OnLabelChanged));

        public static readonly DependencyProperty LabelPlacementProperty = DependencyProperty.Register("LabelPlacement", typeof(LabelPlacement), typeof(AnnotationLabel), new PropertyMetadata(LabelPlacement.Auto, OnLabelChanged));

        public AnnotationLabel()
        {
            DefaultStyleKey = typeof(AnnotationLabel);
            Focusable = false;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public LabelPlacement LabelPlacement
        {
            get { return (LabelPlacement)GetValue(LabelPlacementProperty); }
            set { SetValue(LabelPlacementProperty, value); }
        }

        public LineAnnotationWithLabelsBase ParentAnnotation { get; internal set; }

        private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AnnotationLabel)d).ParentAnnotation?.Refresh();
        }
    }

    /// <summary>
    /// A line annotation across the chart at one value (vertical or horizontal) with labels that
    /// show the value on the line's axis. The labels sit on the template's label canvas
    /// (PART_LabelsCanvas).
    /// </summary>
    public abstract class LineAnnotationWithLabelsBase : LineAnnotationBase
    {
        public static readonly DependencyProperty ShowLabelProperty = DependencyProperty.Register("ShowLabel", typeof(bool), typeof(LineAnnotationWithLabelsBase), new PropertyMetadata(false, OnLabelsChanged));

        public static readonly DependencyProperty LabelPlacementProperty = DependencyProperty.Register("LabelPlacement", typeof(LabelPlacement), typeof(LineAnnotationWithLabelsBase), new PropertyMetadata(LabelPlacement.Auto, OnLabelsChanged));

        public static readonly DependencyProperty LabelValueProperty = DependencyProperty.Register("LabelValue", typeof(IComparable), typeof(LineAnnotationWithLabelsBase), new PropertyMetadata(null, OnLabelsChanged));

        public static readonly DependencyProperty LabelTextFormattingProperty = DependencyProperty.Register("LabelTextFormatting", typeof(string), typeof(LineAnnotationWithLabelsBase), new PropertyMetadata(string.Empty, OnLabelsChanged));

        public static readonly DependencyProperty AnnotationLabelsProperty = DependencyProperty.Register("AnnotationLabels", typeof(ObservableCollection<AnnotationLabel>), typeof(LineAnnotationWithLabelsBase), new PropertyMetadata(null, OnAnnotationLabelsChanged));

        private readonly AnnotationLabel _defaultLabel = new AnnotationLabel();
        private Canvas _labelsCanvas;

        protected LineAnnotationWithLabelsBase()
        {
            SetCurrentValue(AnnotationLabelsProperty, new ObservableCollection<AnnotationLabel>());
        }

        public bool ShowLabel
        {
            get { return (bool)GetValue(ShowLabelProperty); }
            set { SetValue(ShowLabelProperty, value); }
        }

        public LabelPlacement LabelPlacement
        {
            get { return (LabelPlacement)GetValue(LabelPlacementProperty); }
            set { SetValue(LabelPlacementProperty, value); }
        }

        /// <summary>
        /// The value the labels show; unset, the value of the line on its axis.
        /// </summary>
        public IComparable LabelValue
        {
            get { return (IComparable)GetValue(LabelValueProperty); }
            set { SetValue(LabelValueProperty, value); }
        }

        public string LabelTextFormatting
        {
            get { return (string)GetValue(LabelTextFormattingProperty); }
            set { SetValue(LabelTextFormattingProperty, value); }
        }

        public ObservableCollection<AnnotationLabel> AnnotationLabels
        {
            get { return (ObservableCollection<AnnotationLabel>)GetValue(AnnotationLabelsProperty); }
            set { SetValue(AnnotationLabelsProperty, value); }
        }

        /// <summary>
        /// Whether the line stands upright at X1 (else it lies across at Y1).
        /// </summary>
        protected abstract bool IsVertical { get; }

        public override bool IsResizable
        {
            get { return false; }
        }

        /// <summary>
        /// The axis whose value the line stands at.
        /// </summary>
        public IAxis GetUsedAxis()
        {
            return IsVertical ? XAxis : YAxis;
        }

        /// <summary>
        /// The value of the line on its axis.
        /// </summary>
        protected IComparable GetLineValue()
        {
            return IsVertical ? X1 : Y1;
        }

        protected override bool IsInBounds(AnnotationCoordinates coordinates, IAnnotationCanvas canvas)
        {
            var at = IsVertical ? coordinates.X1Coord : coordinates.Y1Coord;
            return at >= 0 && at <= (IsVertical ? canvas.ActualWidth : canvas.ActualHeight);
        }

        protected override Point[] GetBasePoints(AnnotationCoordinates coordinates)
        {
            return new[] { new Point(double.IsNaN(coordinates.X1Coord) ? 0 : coordinates.X1Coord, double.IsNaN(coordinates.Y1Coord) ? 0 : coordinates.Y1Coord) };
        }

        /// <summary>
        /// The line spans the canvas, or, aligned to one edge (a vertical line to the top or
        /// bottom, a horizontal one to the left or right), runs from that edge to its other
        /// value.
        /// </summary>
        protected override void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            var canvas = GetCanvas(AnnotationCanvas);
            if (canvas == null)
            {
                return;
            }

            var length = IsVertical ? canvas.ActualHeight : canvas.ActualWidth;
            var other = IsVertical ? coordinates.Y1Coord : coordinates.X1Coord;
            var end = double.IsNaN(other) ? length : other;
            var fromEnd = IsVertical ? VerticalAlignment == VerticalAlignment.Bottom : HorizontalAlignment == HorizontalAlignment.Right;
            var toEnd = IsVertical ? VerticalAlignment == VerticalAlignment.Top : HorizontalAlignment == HorizontalAlignment.Left;
            var from = fromEnd ? end : 0;
            var to = toEnd ? end : length;
            var start = IsVertical ? new Point(coordinates.X1Coord, from) : new Point(from, coordinates.Y1Coord);
            var finish = IsVertical ? new Point(coordinates.X1Coord, to) : new Point(to, coordinates.Y1Coord);
            PlaceLine(canvas, start, finish);
            PlaceLabels(start, finish);
        }

        /// <summary>
        /// Dragging the line moves its value only; its other value stays.
        /// </summary>
        protected override void SetBasePoint(Point newPoint, int index, IAxis xAxis, IAxis yAxis)
        {
            var kept = IsVertical ? Y1 : X1;
            base.SetBasePoint(newPoint, 0, xAxis, yAxis);
            if (IsVertical)
            {
                Y1 = kept;
            }
            else
            {
                X1 = kept;
            }
        }

        /// <summary>
        /// The text of the labels: the label value (a category index turned into its category)
        /// formatted by LabelTextFormatting, else by the axis' cursor label format.
        /// </summary>
        public string GetFormattedLabel()
        {
            var value = new LineAnnotationLabelConverter(this).Convert(LabelValue ?? GetLineValue(), typeof(object), null, CultureInfo.CurrentCulture) as IComparable;
            if (value == null)
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(LabelTextFormatting))
            {
                return string.Format(CultureInfo.CurrentCulture, "{0:" + LabelTextFormatting + "}", value);
            }
            var labelProvider = GetUsedAxis()?.LabelProvider ?? GetUsedAxis()?.DefaultLabelProvider;
            return labelProvider != null ? labelProvider.FormatCursorLabel(value) : value.ToString();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _labelsCanvas = GetTemplateChild("PART_LabelsCanvas") as Canvas;
            AttachLabels();
        }

        /// <summary>
        /// Places each label at the end or the middle of the line its placement names, beside or
        /// centred on the line.
        /// </summary>
        protected void PlaceLabels(Point start, Point end)
        {
            if (_labelsCanvas == null)
            {
                return;
            }

            var text = GetFormattedLabel();
            var vertical = IsVertical;
            foreach (var label in _labelsCanvas.Children.OfType<AnnotationLabel>())
            {
                label.Content = label.Text ?? text;
                label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                var size = label.DesiredSize;
                var placement = label.LabelPlacement == LabelPlacement.Auto ? LabelPlacement : label.LabelPlacement;
                var name = placement.ToString();
                var atStart = vertical ? name.StartsWith("Top") : name.EndsWith("Left") || placement == LabelPlacement.Left;
                var atEnd = placement == LabelPlacement.Axis || (vertical ? name.StartsWith("Bottom") : name.EndsWith("Right") || placement == LabelPlacement.Right);
                var anchor = atStart ? start : atEnd ? end : new Point((start.X + end.X) / 2, (start.Y + end.Y) / 2);
                var left = name.EndsWith("Left") ? anchor.X - size.Width : name.EndsWith("Right") ? anchor.X : anchor.X - size.Width / 2;
                var top = name.StartsWith("Top") ? anchor.Y - size.Height : name.StartsWith("Bottom") ? anchor.Y : anchor.Y - size.Height / 2;
                Canvas.SetLeft(label, Math.Max(0, Math.Min(left, ActualWidth - size.Width)));
                Canvas.SetTop(label, Math.Max(0, Math.Min(top, ActualHeight - size.Height)));
            }
        }

        /// <summary>
        /// Puts the annotation's labels, and the default label while ShowLabel is set, on the
        /// label canvas.
        /// </summary>
        private void AttachLabels()
        {
            if (_labelsCanvas == null)
            {
                return;
            }

            _labelsCanvas.Children.Clear();
            var labels = (AnnotationLabels ?? new ObservableCollection<AnnotationLabel>()).ToList();
            if (ShowLabel && labels.Count == 0)
            {
                labels.Add(_defaultLabel);
            }
            foreach (var label in labels)
            {
                label.ParentAnnotation = this;
                _labelsCanvas.Children.Add(label);
            }
            Refresh();
        }

        private static void OnLabelsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LineAnnotationWithLabelsBase)d).AttachLabels();
        }

        private static void OnAnnotationLabelsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var annotation = (LineAnnotationWithLabelsBase)d;
            var oldLabels = e.OldValue as ObservableCollection<AnnotationLabel>;
            if (oldLabels != null)
            {
                oldLabels.CollectionChanged -= annotation.OnAnnotationLabelsCollectionChanged;
            }
            var newLabels = e.NewValue as ObservableCollection<AnnotationLabel>;
            if (newLabels != null)
            {
                newLabels.CollectionChanged += annotation.OnAnnotationLabelsCollectionChanged;
            }
            annotation.AttachLabels();
        }

        private void OnAnnotationLabelsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            AttachLabels();
        }
    }
}
