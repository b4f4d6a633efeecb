using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Events;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Core.Utility.Mouse;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// The base of the annotations: an element on one of the surface's annotation canvases,
    /// placed on each frame where the calculators of its axes put its X1, Y1, X2 and Y2. An
    /// editable annotation is selected and dragged with the mouse, and shows grips on its base
    /// points while selected. A subclass places its template parts in
    /// <see cref="PlaceAnnotation"/> and names its base points in <see cref="GetBasePoints(AnnotationCoordinates)"/>.
    /// </summary>
    public abstract class AnnotationBase : TemplatableControl, IAnnotation, IReceiveMouseEvents, IPublishMouseEvents
    {
        public static readonly DependencyProperty X1Property = DependencyProperty.Register("X1", typeof(IComparable), typeof(AnnotationBase), new PropertyMetadata(null, OnAnnotationPositionChanged));

        public static readonly DependencyProperty Y1Property = DependencyProperty.Register("Y1", typeof(IComparable), typeof(AnnotationBase), new PropertyMetadata(null, OnAnnotationPositionChanged));

        public static readonly DependencyProperty X2Property = DependencyProperty.Register("X2", typeof(IComparable), typeof(AnnotationBase), new PropertyMetadata(null, OnAnnotationPositionChanged));

        public static readonly DependencyProperty Y2Property = DependencyProperty.Register("Y2", typeof(IComparable), typeof(AnnotationBase), new PropertyMetadata(null, OnAnnotationPositionChanged));

        public static readonly DependencyProperty XAxisIdProperty = DependencyProperty.Register("XAxisId", typeof(string), typeof(AnnotationBase), new PropertyMetadata(AxisCore.DefaultAxisId, OnAnnotationPositionChanged));

        public static readonly DependencyProperty YAxisIdProperty = DependencyProperty.Register("YAxisId", typeof(string), typeof(AnnotationBase), new PropertyMetadata(AxisCore.DefaultAxisId, OnAnnotationPositionChanged));

        public static readonly DependencyProperty CoordinateModeProperty = DependencyProperty.Register("CoordinateMode", typeof(AnnotationCoordinateMode), typeof(AnnotationBase), new PropertyMetadata(AnnotationCoordinateMode.Absolute, OnAnnotationPositionChanged));

        public static readonly DependencyProperty AnnotationCanvasProperty = DependencyProperty.Register("AnnotationCanvas", typeof(AnnotationCanvas), typeof(AnnotationBase), new PropertyMetadata(AnnotationCanvas.AboveChart, OnAnnotationCanvasChanged));

        public static readonly DependencyProperty IsEditableProperty = DependencyProperty.Register("IsEditable", typeof(bool), typeof(AnnotationBase), new PropertyMetadata(false, OnSelectionChanged));

        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(AnnotationBase), new PropertyMetadata(false, OnSelectionChanged));

        public static readonly DependencyProperty IsHiddenProperty = DependencyProperty.Register("IsHidden", typeof(bool), typeof(AnnotationBase), new PropertyMetadata(false, OnAnnotationPositionChanged));

        public static readonly DependencyProperty DragDirectionsProperty = DependencyProperty.Register("DragDirections", typeof(XyDirection), typeof(AnnotationBase), new PropertyMetadata(XyDirection.XYDirection));

        public static readonly DependencyProperty ResizeDirectionsProperty = DependencyProperty.Register("ResizeDirections", typeof(XyDirection), typeof(AnnotationBase), new PropertyMetadata(XyDirection.XYDirection));

        public static readonly DependencyProperty ResizingGripsStyleProperty = DependencyProperty.Register("ResizingGripsStyle", typeof(Style), typeof(AnnotationBase), new PropertyMetadata(null));

        public static readonly DependencyProperty CanEditTextProperty = DependencyProperty.Register("CanEditText", typeof(bool), typeof(AnnotationBase), new PropertyMetadata(false));

        private ISciChartSurface _parentSurface;
        private IAnnotationCanvas _canvas;
        private AnnotationResizeAdorner _adorner;
        private Point _dragStartPoint;
        private bool _isDragging;

        protected AnnotationBase()
        {
            DefaultStyleKey = typeof(AnnotationBase);
            Loaded += OnAnnotationLoaded;
        }

        public event EventHandler Selected;

        public event EventHandler Unselected;

        public event EventHandler<EventArgs> DragStarted;

        public event EventHandler<EventArgs> DragEnded;

        public event EventHandler<AnnotationDragDeltaEventArgs> DragDelta;

        public IComparable X1
        {
            get { return (IComparable)GetValue(X1Property); }
            set { SetValue(X1Property, value); }
        }

        public IComparable Y1
        {
            get { return (IComparable)GetValue(Y1Property); }
            set { SetValue(Y1Property, value); }
        }

        public IComparable X2
        {
            get { return (IComparable)GetValue(X2Property); }
            set { SetValue(X2Property, value); }
        }

        public IComparable Y2
        {
            get { return (IComparable)GetValue(Y2Property); }
            set { SetValue(Y2Property, value); }
        }

        public string XAxisId
        {
            get { return (string)GetValue(XAxisIdProperty); }
            set { SetValue(XAxisIdProperty, value); }
        }

        public string YAxisId
        {
            get { return (string)GetValue(YAxisIdProperty); }
            set { SetValue(YAxisIdProperty, value); }
        }

        public AnnotationCoordinateMode CoordinateMode
        {
            get { return (AnnotationCoordinateMode)GetValue(CoordinateModeProperty); }
            set { SetValue(CoordinateModeProperty, value); }
        }

        /// <summary>
        /// The canvas the annotation is drawn on: over or under the series, on an axis, or on the
        /// modifier surface.
        /// </summary>
        public AnnotationCanvas AnnotationCanvas
        {
            get { return (AnnotationCanvas)GetValue(AnnotationCanvasProperty); }
            set { SetValue(AnnotationCanvasProperty, value); }
        }

        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public bool IsHidden
        {
            get { return (bool)GetValue(IsHiddenProperty); }
            set { SetValue(IsHiddenProperty, value); }
        }

        public XyDirection DragDirections
        {
            get { return (XyDirection)GetValue(DragDirectionsProperty); }
            set { SetValue(DragDirectionsProperty, value); }
        }

        public XyDirection ResizeDirections
        {
            get { return (XyDirection)GetValue(ResizeDirectionsProperty); }
            set { SetValue(ResizeDirectionsProperty, value); }
        }

        /// <summary>
        /// The style of the grips on the base points of a selected annotation.
        /// </summary>
        public Style ResizingGripsStyle
        {
            get { return (Style)GetValue(ResizingGripsStyleProperty); }
            set { SetValue(ResizingGripsStyleProperty, value); }
        }

        public bool CanEditText
        {
            get { return (bool)GetValue(CanEditTextProperty); }
            set { SetValue(CanEditTextProperty, value); }
        }

        public virtual bool IsResizable
        {
            get { return true; }
        }

        public ISciChartSurface ParentSurface
        {
            get { return _parentSurface; }
            set { _parentSurface = value; }
        }

        public bool IsAttached { get; private set; }

        public IServiceContainer Services
        {
            get { return ParentSurface?.Services; }
        }

        public AxisCollection XAxes
        {
            get { return ParentSurface?.XAxes; }
        }

        public AxisCollection YAxes
        {
            get { return ParentSurface?.YAxes; }
        }

        public IAxis XAxis
        {
            get { return XAxes?.GetAxisById(XAxisId, true); }
        }

        public IAxis YAxis
        {
            get { return YAxes?.GetAxisById(YAxisId, true); }
        }

        public IChartModifierSurface ModifierSurface
        {
            get { return ParentSurface?.ModifierSurface; }
        }

        /// <summary>
        /// The composite annotation this one is a part of, if any.
        /// </summary>
        public AnnotationBase ParentAnnotation { get; internal set; }

        /// <summary>
        /// The coordinates of the annotation when the user began to drag it.
        /// </summary>
        protected AnnotationCoordinates SavedCoordinates { get; set; }

        /// <summary>
        /// The root of the template, shown while the annotation is in view and hidden when it is
        /// out of view or <see cref="IsHidden"/> (the annotation's own Visibility is left to the
        /// user).
        /// </summary>
        protected FrameworkElement AnnotationRoot { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            AnnotationRoot = GetTemplateChild("PART_AnnotationRoot") as FrameworkElement;
        }

        /// <summary>
        /// Puts the annotation on its canvas, takes the mouse input that reaches it, and places it.
        /// </summary>
        public virtual void OnAttached()
        {
            IsAttached = true;
            _canvas = GetCanvas(AnnotationCanvas);
            if (_canvas != null && !_canvas.Children.Contains(this))
            {
                _canvas.Children.Add(this);
            }
            // The template's parts exist before the annotation is first placed.
            ApplyTemplate();
            if (Services != null && Services.HasService<IMouseManager>())
            {
                Services.GetService<IMouseManager>().Subscribe(this, this);
            }
            Refresh();
        }

        public virtual void OnDetached()
        {
            RemoveAdorner();
            if (Services != null && Services.HasService<IMouseManager>())
            {
                Services.GetService<IMouseManager>().Unsubscribe(this);
            }
            _canvas?.Children.Remove(this);
            _canvas = null;
            IsAttached = false;
        }

        /// <summary>
        /// The surface's canvas of that kind: over or under the series (the modifier surface
        /// shares the canvas over them), or the modifier canvas of the annotation's axis.
        /// </summary>
        public IAnnotationCanvas GetCanvas(AnnotationCanvas annotationCanvas)
        {
            var surface = ParentSurface;
            if (surface == null)
            {
                return null;
            }

            switch (annotationCanvas)
            {
                case AnnotationCanvas.BelowChart:
                    return surface.AnnotationUnderlaySurface;
                case AnnotationCanvas.XAxis:
                    return (XAxis as AxisBase)?.ModifierAxisCanvas;
                case AnnotationCanvas.YAxis:
                    return (YAxis as AxisBase)?.ModifierAxisCanvas;
                default:
                    return surface.AnnotationOverlaySurface;
            }
        }

        public void Refresh()
        {
            Update(XAxis?.GetCurrentCoordinateCalculator(), YAxis?.GetCurrentCoordinateCalculator());
        }

        /// <summary>
        /// Places the annotation where the calculators put its values, or hides it when it is
        /// hidden or out of view.
        /// </summary>
        public virtual void Update(ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator)
        {
            var canvas = GetCanvas(AnnotationCanvas);
            if (!IsAttached || canvas == null || xCoordinateCalculator == null || yCoordinateCalculator == null)
            {
                return;
            }

            var coordinates = GetCoordinates(canvas, xCoordinateCalculator, yCoordinateCalculator);
            if (IsHidden || !IsInBounds(coordinates, canvas))
            {
                MakeInvisible();
                return;
            }

            MakeVisible(coordinates);
        }

        /// <summary>
        /// The pixels of X1, Y1, X2 and Y2 on the canvas; when the X axis stands vertically, the X
        /// values give the vertical pixels.
        /// </summary>
        public AnnotationCoordinates GetCoordinates(IAnnotationCanvas canvas, ICoordinateCalculator<double> xCalculator, ICoordinateCalculator<double> yCalculator)
        {
            var xHorizontal = xCalculator.IsHorizontalAxisCalculator;
            var xSize = xHorizontal ? canvas.ActualWidth : canvas.ActualHeight;
            var ySize = xHorizontal ? canvas.ActualHeight : canvas.ActualWidth;
            var xRelative = AnnotationHelper.IsRelative(CoordinateMode, xHorizontal);
            var yRelative = AnnotationHelper.IsRelative(CoordinateMode, !xHorizontal);
            var x1 = AnnotationHelper.ToCoordinate(X1, xSize, xCalculator, xRelative);
            var x2 = AnnotationHelper.ToCoordinate(X2, xSize, xCalculator, xRelative);
            var y1 = AnnotationHelper.ToCoordinate(Y1, ySize, yCalculator, yRelative);
            var y2 = AnnotationHelper.ToCoordinate(Y2, ySize, yCalculator, yRelative);
            return xHorizontal
                ? new AnnotationCoordinates { X1Coord = x1, X2Coord = x2, Y1Coord = y1, Y2Coord = y2 }
                : new AnnotationCoordinates { X1Coord = y1, X2Coord = y2, Y1Coord = x1, Y2Coord = x2 };
        }

        /// <summary>
        /// The coordinates of the annotation with the current calculators of its axes.
        /// </summary>
        protected AnnotationCoordinates GetCurrentCoordinates()
        {
            var canvas = GetCanvas(AnnotationCanvas);
            var xCalculator = XAxis?.GetCurrentCoordinateCalculator();
            var yCalculator = YAxis?.GetCurrentCoordinateCalculator();
            return canvas == null || xCalculator == null || yCalculator == null ? new AnnotationCoordinates() : GetCoordinates(canvas, xCalculator, yCalculator);
        }

        /// <summary>
        /// The value at a pixel along the canvas on the axis, as the annotation's coordinate mode
        /// reads it.
        /// </summary>
        protected IComparable FromCoordinate(double coord, IAxis axis)
        {
            var calculator = axis.GetCurrentCoordinateCalculator();
            var canvas = GetCanvas(AnnotationCanvas);
            var size = canvas == null ? axis.GetAxisSize() : axis.IsHorizontalAxis ? canvas.ActualWidth : canvas.ActualHeight;
            return AnnotationHelper.FromCoordinate(coord, size, calculator, AnnotationHelper.IsRelative(CoordinateMode, axis.IsHorizontalAxis));
        }

        /// <summary>
        /// The pixel of a value along the canvas on the axis, as the annotation's coordinate mode
        /// reads it.
        /// </summary>
        protected double ToCoordinate(IComparable dataValue, IAxis axis)
        {
            var calculator = axis.GetCurrentCoordinateCalculator();
            var canvas = GetCanvas(AnnotationCanvas);
            var size = canvas == null ? axis.GetAxisSize() : axis.IsHorizontalAxis ? canvas.ActualWidth : canvas.ActualHeight;
            return AnnotationHelper.ToCoordinate(dataValue, size, calculator, AnnotationHelper.IsRelative(CoordinateMode, axis.IsHorizontalAxis));
        }

        protected IComparable GetXDataValue(double coord)
        {
            return FromCoordinate(coord, XAxis);
        }

        protected IComparable GetYDataValue(double coord)
        {
            return FromCoordinate(coord, YAxis);
        }

        /// <summary>
        /// Whether the annotation shows with these coordinates on the canvas.
        /// </summary>
        protected virtual bool IsInBounds(AnnotationCoordinates coordinates, IAnnotationCanvas canvas)
        {
            return true;
        }

        /// <summary>
        /// Puts the annotation where the coordinates say; by default its top left corner on the
        /// first point.
        /// </summary>
        protected virtual void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            Canvas.SetLeft(this, coordinates.X1Coord);
            Canvas.SetTop(this, coordinates.Y1Coord);
        }

        protected virtual void MakeVisible(AnnotationCoordinates coordinates)
        {
            if (AnnotationRoot != null)
            {
                AnnotationRoot.Visibility = Visibility.Visible;
            }
            PlaceAnnotation(coordinates);
            UpdateAdorner();
        }

        protected virtual void MakeInvisible()
        {
            if (AnnotationRoot != null)
            {
                AnnotationRoot.Visibility = Visibility.Collapsed;
            }
            HideAdornerMarkers();
        }

        public Point[] GetBasePoints()
        {
            return GetBasePoints(GetCurrentCoordinates());
        }

        /// <summary>
        /// The base points of the coordinates: by default the first and the second point.
        /// </summary>
        protected virtual Point[] GetBasePoints(AnnotationCoordinates coordinates)
        {
            return new[] { new Point(coordinates.X1Coord, coordinates.Y1Coord), new Point(coordinates.X2Coord, coordinates.Y2Coord) };
        }

        public void SetBasePoint(Point newPoint, int index)
        {
            SetBasePoint(newPoint, index, XAxis, YAxis);
        }

        /// <summary>
        /// Gives the base point the values at the pixel: X1 and Y1 for the first, X2 and Y2 for the
        /// second.
        /// </summary>
        protected virtual void SetBasePoint(Point newPoint, int index, IAxis xAxis, IAxis yAxis)
        {
            var canvas = GetCanvas(AnnotationCanvas);
            if (xAxis == null || yAxis == null || canvas == null)
            {
                return;
            }

            var values = AnnotationHelper.FromCoordinates(newPoint, xAxis.GetCurrentCoordinateCalculator(), yAxis.GetCurrentCoordinateCalculator(), new Size(canvas.ActualWidth, canvas.ActualHeight), CoordinateMode);
            if (index == 0)
            {
                X1 = values[0];
                Y1 = values[1];
            }
            else if (index == 1)
            {
                X2 = values[0];
                Y2 = values[1];
            }
        }

        /// <summary>
        /// Moves a base point, in the directions the annotation may be dragged.
        /// </summary>
        protected void MoveBasePointTo(Point newPoint, int index, IAxis xAxis, IAxis yAxis)
        {
            var current = GetBasePoints();
            if (index < current.Length)
            {
                if (DragDirections == XyDirection.YDirection)
                {
                    newPoint.X = current[index].X;
                }
                if (DragDirections == XyDirection.XDirection)
                {
                    newPoint.Y = current[index].Y;
                }
            }
            SetBasePoint(newPoint, index, xAxis, yAxis);
        }

        public void MoveAnnotation(double horizontalOffset, double verticalOffset)
        {
            MoveAnnotationTo(GetCurrentCoordinates(), horizontalOffset, verticalOffset);
        }

        /// <summary>
        /// Moves every base point of the coordinates by the offsets.
        /// </summary>
        protected virtual void MoveAnnotationTo(AnnotationCoordinates coordinates, double horizontalOffset, double verticalOffset)
        {
            var points = GetBasePoints(coordinates);
            for (int i = 0; i < points.Length; i++)
            {
                MoveBasePointTo(new Point(points[i].X + horizontalOffset, points[i].Y + verticalOffset), i, XAxis, YAxis);
            }
            OnAnnotationDragging(new AnnotationDragDeltaEventArgs(horizontalOffset, verticalOffset));
        }

        /// <summary>
        /// Tells of a drag, as do the other drag methods; the view model of an annotation made
        /// from one tells of it too.
        /// </summary>
        protected void OnAnnotationDragging(AnnotationDragDeltaEventArgs args)
        {
            DragDelta?.Invoke(this, args);
            (DataContext as BaseAnnotationViewModel)?.OnDragDelta(args);
        }

        public void OnDragStarted()
        {
            DragStarted?.Invoke(this, EventArgs.Empty);
            (DataContext as BaseAnnotationViewModel)?.OnDragStarted();
        }

        public void OnDragEnded()
        {
            DragEnded?.Invoke(this, EventArgs.Empty);
            (DataContext as BaseAnnotationViewModel)?.OnDragEnded();
        }

        public void OnDragDelta()
        {
            OnAnnotationDragging(new AnnotationDragDeltaEventArgs(0, 0));
        }

        protected virtual void OnAnnotationLoaded(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        protected virtual Cursor GetSelectedCursor()
        {
            return Cursors.SizeAll;
        }

        /// <summary>
        /// Takes away the grips of the base points.
        /// </summary>
        protected void HideAdornerMarkers()
        {
            _adorner?.Clear();
        }

        private void UpdateAdorner()
        {
            var canvas = GetCanvas(AnnotationCanvas) as Canvas;
            if (IsSelected && IsEditable && IsAttached && canvas != null)
            {
                if (_adorner == null)
                {
                    _adorner = new AnnotationResizeAdorner(this) { ParentCanvas = canvas };
                }
                _adorner.UpdatePositions();
            }
            else
            {
                RemoveAdorner();
            }
        }

        private void RemoveAdorner()
        {
            if (_adorner != null)
            {
                _adorner.ParentCanvas = null;
                _adorner = null;
            }
        }

        public bool CanReceiveMouseEvents()
        {
            return IsAttached && IsEnabled && IsEditable;
        }

        public void OnModifierMouseDown(ModifierMouseArgs e)
        {
            OnAnnotationPointerPressed(ToRootGrid(e));
        }

        public void OnModifierMouseMove(ModifierMouseArgs e)
        {
            OnAnnotationPointerMoved(ToRootGrid(e));
        }

        public void OnModifierMouseUp(ModifierMouseArgs e)
        {
            OnAnnotationPointerReleased(ToRootGrid(e));
        }

        public void OnModifierMouseWheel(ModifierMouseArgs e)
        {
        }

        public void OnMasterMouseLeave(ModifierMouseArgs e)
        {
        }

        /// <summary>
        /// The mouse point relative to the surface's root grid, as the modifiers have it.
        /// </summary>
        private ModifierMouseArgs ToRootGrid(ModifierMouseArgs e)
        {
            var rootGrid = ParentSurface?.RootGrid as UIElement;
            if (rootGrid != null)
            {
                e.MousePoint = TranslatePoint(e.MousePoint, rootGrid);
            }
            return e;
        }

        /// <summary>
        /// A press selects the annotation and begins dragging it.
        /// </summary>
        protected virtual void OnAnnotationPointerPressed(ModifierMouseArgs e)
        {
            if (e.MouseButtons != MouseButtons.Left)
            {
                return;
            }

            IsSelected = true;
            Cursor = GetSelectedCursor();
            SavedCoordinates = GetCurrentCoordinates();
            _dragStartPoint = e.MousePoint;
            _isDragging = CaptureMouse();
            OnDragStarted();
            e.Handled = true;
        }

        protected virtual void OnAnnotationPointerMoved(ModifierMouseArgs e)
        {
            if (!_isDragging)
            {
                return;
            }

            var horizontalOffset = DragDirections == XyDirection.YDirection ? 0 : e.MousePoint.X - _dragStartPoint.X;
            var verticalOffset = DragDirections == XyDirection.XDirection ? 0 : e.MousePoint.Y - _dragStartPoint.Y;
            MoveAnnotationTo(SavedCoordinates, horizontalOffset, verticalOffset);
            e.Handled = true;
        }

        protected virtual void OnAnnotationPointerReleased(ModifierMouseArgs e)
        {
            if (!_isDragging)
            {
                return;
            }

            _isDragging = false;
            ReleaseMouseCapture();
            OnDragEnded();
            e.Handled = true;
        }

        private static void OnAnnotationPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AnnotationBase)d).Refresh();
        }

        private static void OnAnnotationCanvasChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var annotation = (AnnotationBase)d;
            if (annotation.IsAttached)
            {
                annotation.OnDetached();
                annotation.OnAttached();
            }
        }

        private static void OnSelectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var annotation = (AnnotationBase)d;
            if (e.Property == IsSelectedProperty)
            {
                (annotation.IsSelected ? annotation.Selected : annotation.Unselected)?.Invoke(annotation, EventArgs.Empty);
            }
            annotation.UpdateAdorner();
        }
    }
}
