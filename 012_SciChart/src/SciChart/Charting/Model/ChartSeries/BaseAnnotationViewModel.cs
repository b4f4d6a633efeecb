/*
 * Keeps the bindable state of a chart annotation: its axes, corner values X1 to Y2, edit and drag
 * permissions, and visibility. The collection creates the annotation named by ViewType. IsHidden
 * and IsSelected check whether the value really changes before storing it, and raise their events
 * only then. Drag progress runs the other way: the annotation in this assembly calls the internal
 * OnDrag methods, which pass the news on as this view model's events. The two nested subclasses
 * add either anchor points or stroke settings.
 */
using System;
using System.Windows.Media;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Events;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The view model of an annotation: an <see cref="AnnotationsSourceCollection"/> makes the
    /// annotation of its <see cref="ViewType"/> for it. The annotation tells it of selection and
    /// dragging, which it passes on as its events.
    /// </summary>
    public abstract class BaseAnnotationViewModel : BindableObject, IAnnotationViewModel
    {
        private object _tag;
        private string _styleKey;
        private bool _isHidden;
        /// <summary>
        /// Both axis ids default to AxisCore.DefaultAxisId, the same default an axis view model's
        /// Id starts with. An annotation with no ids set therefore binds to the default axes.
        /// </summary>
        private string _xAxisId = AxisCore.DefaultAxisId;
        private string _yAxisId = AxisCore.DefaultAxisId;
        /// <summary>
        /// Dragging and resizing are allowed in both X and Y unless narrowed.
        /// </summary>
        private XyDirection _dragDirections = XyDirection.XYDirection;
        private XyDirection _resizeDirections = XyDirection.XYDirection;
        private AnnotationCoordinateMode _coordinateMode;
        private AnnotationCanvas _annotationCanvas;
        private bool _isEditable;
        private bool _isSelected;
        private IComparable _x1;
        private IComparable _x2;
        private IComparable _y1;
        private IComparable _y2;
        private bool _canEditText;

        public event EventHandler Selected;

        public event EventHandler Unselected;

        public event EventHandler<EventArgs> DragStarted;

        public event EventHandler<EventArgs> DragEnded;

        public event EventHandler<AnnotationDragDeltaEventArgs> DragDelta;

        public event EventHandler IsHiddenChanged;

        /// <summary>
        /// Each concrete annotation view model names the annotation class to create for it.
        /// </summary>
        public abstract Type ViewType { get; }

        public object Tag { get { return _tag; } set { SetValue(ref _tag, value); } }

        public string StyleKey { get { return _styleKey; } set { SetValue(ref _styleKey, value); } }

        public bool IsHidden
        {
            get { return _isHidden; }
            set
            {
                // The change must be measured before SetValue, since afterwards the field already
                // holds the new value and would always compare equal.
                var changed = _isHidden != value;
                SetValue(ref _isHidden, value);
                if (changed)
                {
                    // Raised after the field is updated, so handlers read the new IsHidden.
                    // Setting the same value again raises nothing.
                    IsHiddenChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public string XAxisId { get { return _xAxisId; } set { SetValue(ref _xAxisId, value); } }

        public string YAxisId { get { return _yAxisId; } set { SetValue(ref _yAxisId, value); } }

        public XyDirection DragDirections { get { return _dragDirections; } set { SetValue(ref _dragDirections, value); } }

        public XyDirection ResizeDirections { get { return _resizeDirections; } set { SetValue(ref _resizeDirections, value); } }

        public AnnotationCoordinateMode CoordinateMode { get { return _coordinateMode; } set { SetValue(ref _coordinateMode, value); } }

        public AnnotationCanvas AnnotationCanvas { get { return _annotationCanvas; } set { SetValue(ref _annotationCanvas, value); } }

        public bool IsEditable { get { return _isEditable; } set { SetValue(ref _isEditable, value); } }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Compared before storing for the same reason as IsHidden. For example, false to
                // true raises Selected, true to false raises Unselected, and true to true raises
                // neither.
                var changed = _isSelected != value;
                SetValue(ref _isSelected, value);
                if (changed)
                {
                    (value ? Selected : Unselected)?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The corners are untyped IComparable so the same view model works on numeric and
        /// date-time axes; they are stored without checks on order or type.
        /// </summary>
        public IComparable X1 { get { return _x1; } set { SetValue(ref _x1, value); } }

        public IComparable X2 { get { return _x2; } set { SetValue(ref _x2, value); } }

        public IComparable Y1 { get { return _y1; } set { SetValue(ref _y1, value); } }

        public IComparable Y2 { get { return _y2; } set { SetValue(ref _y2, value); } }

        public bool CanEditText { get { return _canEditText; } set { SetValue(ref _canEditText, value); } }

        /// <summary>
        /// The view model does no dragging itself. These internal methods let the annotation code
        /// in this assembly relay drag start, movement and end to listeners outside it.
        /// </summary>
        internal void OnDragStarted()
        {
            DragStarted?.Invoke(this, EventArgs.Empty);
        }

        internal void OnDragEnded()
        {
            DragEnded?.Invoke(this, EventArgs.Empty);
        }

        internal void OnDragDelta(AnnotationDragDeltaEventArgs args)
        {
            // The annotation's argument object is passed on unchanged, so the listener sees the
            // same delta the annotation reported.
            DragDelta?.Invoke(this, args);
        }
    }

    /// <summary>
    /// The view model of an annotation at one point, placed by its anchor points.
    /// </summary>
    public abstract class AnchorPointAnnotationViewModel : BaseAnnotationViewModel
    {
        private HorizontalAnchorPoint _horizontalAnchorPoint;
        private VerticalAnchorPoint _verticalAnchorPoint;

        public HorizontalAnchorPoint HorizontalAnchorPoint { get { return _horizontalAnchorPoint; } set { SetValue(ref _horizontalAnchorPoint, value); } }

        public VerticalAnchorPoint VerticalAnchorPoint { get { return _verticalAnchorPoint; } set { SetValue(ref _verticalAnchorPoint, value); } }
    }

    /// <summary>
    /// The view model of a line annotation: its stroke.
    /// </summary>
    public abstract class LineAnnotationBaseViewModel : BaseAnnotationViewModel
    {
        private Brush _stroke;
        /// <summary>
        /// One-unit lines by default; the brush and dash array start as null.
        /// </summary>
        private double _strokeThickness = 1d;
        private DoubleCollection _strokeDashArray;

        public Brush Stroke { get { return _stroke; } set { SetValue(ref _stroke, value); } }

        public double StrokeThickness { get { return _strokeThickness; } set { SetValue(ref _strokeThickness, value); } }

        public DoubleCollection StrokeDashArray { get { return _strokeDashArray; } set { SetValue(ref _strokeDashArray, value); } }
    }
}
