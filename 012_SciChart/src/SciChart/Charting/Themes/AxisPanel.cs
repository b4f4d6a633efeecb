using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;

namespace SciChart.Charting.Themes
{
    /// <summary>
    /// The part of an axis' template that draws its tick marks along the edge facing the chart and
    /// holds its tick labels on an <see cref="AxisCanvas"/> beyond them. Where labels overlap, the
    /// ones of lower culling priority are hidden when the axis culls labels.
    /// </summary>
    public class AxisPanel : Panel, IAxisPanel
    {
        private const double MajorTickSize = 6d;
        private const double MinorTickSize = 3d;

        private readonly AxisCanvas _labelCanvas = new AxisCanvas();
        private TickCoordinates _tickCoordinates;
        private float _offset;
        private Size _lastSize;

        public AxisPanel()
        {
            Children.Add(_labelCanvas);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Adds the labels on each layout of the panel, when the axis draws its labels itself.
        /// </summary>
        public Action<AxisCanvas> AddLabels { get; set; }

        /// <summary>
        /// Called when a layout of the panel has changed its size, so that the axis can draw again.
        /// </summary>
        public Action OnLayoutCycle { get; set; }

        /// <summary>
        /// The same callback as <see cref="OnLayoutCycle"/>.
        /// </summary>
        public Action AxisRendered
        {
            get { return OnLayoutCycle; }
            set { OnLayoutCycle = value; }
        }

        private AxisBase Axis
        {
            get { return TemplatedParent as AxisBase; }
        }

        private bool IsHorizontal
        {
            get { return Axis == null || Axis.IsHorizontalAxis; }
        }

        /// <summary>
        /// The length of the longest tick marks drawn: the major ones, else the minor ones.
        /// </summary>
        public double GetUsedTickSize()
        {
            var axis = Axis;
            if (axis == null)
            {
                return 0d;
            }
            return axis.DrawMajorTicks ? MajorTickSize : axis.DrawMinorTicks ? MinorTickSize : 0d;
        }

        public void ClearLabels()
        {
            _labelCanvas.Children.Clear();
        }

        public void Invalidate()
        {
            InvalidateMeasure();
            InvalidateVisual();
        }

        public void DrawTicks(TickCoordinates tickCoords, float offset, bool isSoftwareMode)
        {
            _tickCoordinates = tickCoords;
            _offset = offset;
            InvalidateVisual();
        }

        public void AddTickLabels(Action<AxisCanvas> addOnCanvas)
        {
            ClearLabels();
            addOnCanvas(_labelCanvas);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (AddLabels != null)
            {
                ClearLabels();
                AddLabels(_labelCanvas);
            }

            _labelCanvas.Measure(availableSize);
            var tickSize = GetUsedTickSize();
            var labels = _labelCanvas.DesiredSize;
            return IsHorizontal ? new Size(labels.Width, labels.Height + tickSize) : new Size(labels.Width + tickSize, labels.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var tickSize = GetUsedTickSize();
            var alignment = Axis == null ? AxisAlignment.Bottom : Axis.AxisAlignment;
            Rect labelRect;
            if (IsHorizontal)
            {
                var height = Math.Max(0d, finalSize.Height - tickSize);
                labelRect = new Rect(0, alignment == AxisAlignment.Top ? 0 : tickSize, finalSize.Width, height);
            }
            else
            {
                var width = Math.Max(0d, finalSize.Width - tickSize);
                labelRect = new Rect(alignment == AxisAlignment.Left ? 0 : tickSize, 0, width, finalSize.Height);
            }
            _labelCanvas.Arrange(labelRect);

            if (Axis != null && Axis.IsLabelCullingEnabled)
            {
                CullLabels();
            }

            if (_lastSize != finalSize)
            {
                _lastSize = finalSize;
                OnLayoutCycle?.Invoke();
            }
            return finalSize;
        }

        /// <summary>
        /// Hides each label that overlaps a label of higher culling priority (or, at equal
        /// priority, one further along the axis' start).
        /// </summary>
        private void CullLabels()
        {
            var labels = _labelCanvas.Children.OfType<DefaultTickLabel>().Select((label, index) => new { label, index })
                .OrderByDescending(x => x.label.CullingPriority).ThenBy(x => x.index).Select(x => x.label).ToList();
            var kept = new System.Collections.Generic.List<Rect>();
            foreach (var label in labels)
            {
                label.Visibility = Visibility.Visible;
                var bounds = LayoutInformation.GetLayoutSlot(label);
                if (kept.Any(r => r.IntersectsWith(bounds)))
                {
                    label.Visibility = Visibility.Hidden;
                    continue;
                }
                kept.Add(bounds);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            var axis = Axis;
            if (axis == null || _tickCoordinates.MajorTickCoordinates == null)
            {
                return;
            }

            var pen = new Pen(axis.Foreground ?? Brushes.Gray, 1d);
            if (axis.DrawMinorTicks)
            {
                DrawTickMarks(drawingContext, pen, _tickCoordinates.MinorTickCoordinates, MinorTickSize, axis.AxisAlignment);
            }
            if (axis.DrawMajorTicks)
            {
                DrawTickMarks(drawingContext, pen, _tickCoordinates.MajorTickCoordinates, MajorTickSize, axis.AxisAlignment);
            }
        }

        private void DrawTickMarks(DrawingContext drawingContext, Pen pen, float[] coordinates, double size, AxisAlignment alignment)
        {
            foreach (var coordinate in coordinates ?? new float[0])
            {
                var at = coordinate - _offset;
                if (IsHorizontal)
                {
                    var y = alignment == AxisAlignment.Top ? ActualHeight : 0d;
                    drawingContext.DrawLine(pen, new Point(at, y), new Point(at, alignment == AxisAlignment.Top ? y - size : y + size));
                }
                else
                {
                    var x = alignment == AxisAlignment.Left ? ActualWidth : 0d;
                    drawingContext.DrawLine(pen, new Point(x, at), new Point(alignment == AxisAlignment.Left ? x - size : x + size, at));
                }
            }
        }
    }
}
