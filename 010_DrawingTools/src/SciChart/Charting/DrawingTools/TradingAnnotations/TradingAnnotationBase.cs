using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.DrawingTools.TradingAnnotations.Models;
using SciChart.Charting.DrawingTools.TradingAnnotations.ViewModels;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Events;
using SciChart.Core.Extensions;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    /// <summary>
    /// The base of the trading annotations drawn click by click: a composite of lines, texts and
    /// polygons. Its base points are carried by the lines marked as moving parts: the start of
    /// each, then the end of the last. A subclass adds its parts as points are set, follows the
    /// pointer with the point being placed, and moves its parts when a base point moves
    /// (<see cref="SetBasePoint(IComparable, IComparable, int)"/>).
    /// </summary>
    public abstract class TradingAnnotationBase : CompositeAnnotation, ITradingAnnotation
    {
        /// <summary>
        /// Marks a part that moves with the base points; dragging a marked part moves the others
        /// with it.
        /// </summary>
        public static readonly DependencyProperty MovingPartProperty = DependencyProperty.RegisterAttached("MovingPart", typeof(bool), typeof(TradingAnnotationBase), new PropertyMetadata(false));

        /// <summary>
        /// True while the annotation and its parts are being put on a surface, before the parts
        /// have their templates.
        /// </summary>
        protected bool isReattached;

        /// <summary>
        /// Set when the base points were cached for a change of the X axis' time frame; the next
        /// update while loaded puts the points back at their cached values.
        /// </summary>
        protected bool _timeFrameWasChanged;

        private readonly List<ComparablePoint> _cashedBasePoints = new List<ComparablePoint>();
        private bool _wasUnloaded;
        private bool _isReadyToUpdateAfterUnload;

        static TradingAnnotationBase()
        {
            DataContextProperty.OverrideMetadata(typeof(TradingAnnotationBase), new FrameworkPropertyMetadata(OnDataContextChanged));
        }

        protected TradingAnnotationBase()
        {
            Unloaded += (sender, e) => _wasUnloaded = true;
        }

        public event EventHandler<AnnotationCreationArgs> AnnotationCreated;

        /// <summary>
        /// How many points the user places to draw the annotation.
        /// </summary>
        public int BasePointsCount { get; protected set; }

        public bool IsCreated { get; private set; }

        public IEnumerable<IAnnotation> MovingLinesPartAnnotations
        {
            get { return Annotations.Where(part => part is LineAnnotationBase && GetMovingPart((AnnotationBase)part)); }
        }

        /// <summary>
        /// True once, to the first update that asks after the annotation is loaded again following
        /// an unload: its parts then take their places from the base points again.
        /// </summary>
        protected bool IsReadyToUpdateAfterUnload
        {
            get
            {
                var isReady = _isReadyToUpdateAfterUnload;
                _isReadyToUpdateAfterUnload = false;
                return isReady;
            }
        }

        public static bool GetMovingPart(AnnotationBase annotation)
        {
            return (bool)annotation.GetValue(MovingPartProperty);
        }

        public static void SetMovingPart(AnnotationBase annotation, bool isMovingPart)
        {
            annotation.SetValue(MovingPartProperty, isMovingPart);
        }

        /// <summary>
        /// Places the next point while the annotation is drawn.
        /// </summary>
        public virtual void SetBasePoint(IComparable x, IComparable y)
        {
        }

        /// <summary>
        /// Moves the point being placed (or, once created, the point of that index).
        /// </summary>
        public virtual void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
        }

        /// <summary>
        /// Moves the parts that hang on the base point of that index.
        /// </summary>
        protected virtual void SetBasePoint(IComparable x, IComparable y, int index)
        {
        }

        /// <summary>
        /// The composite has no points of its own: a subclass gives a moved base point to its parts.
        /// </summary>
        protected override void SetBasePoint(Point newPoint, int index, IAxis xAxis, IAxis yAxis)
        {
        }

        /// <summary>
        /// Places the polygon part of that id; the subclasses that have polygons place them.
        /// </summary>
        public virtual void UpdatePolygonById(string id)
        {
        }

        public ComparablePoint[] GetBaseDataValues()
        {
            var lines = MovingLinesPartAnnotations.ToArray();
            return lines.Select(line => new ComparablePoint(line.X1, line.Y1))
                .Concat(lines.Skip(lines.Length - 1).Select(line => new ComparablePoint(line.X2, line.Y2)))
                .ToArray();
        }

        protected override Point[] GetBasePoints(AnnotationCoordinates coordinates)
        {
            return GetBaseDataValues().Select(point => new Point(ToCoordinate(point.X, XAxis), ToCoordinate(point.Y, YAxis))).ToArray();
        }

        /// <summary>
        /// Keeps the base points as dates before the X axis changes its time frame: on a category
        /// axis an index names a bar, whose date stays when the bars change.
        /// </summary>
        public void SetCashedBasePoints()
        {
            _cashedBasePoints.Clear();
            var categoryCoordinateCalculator = XAxis.GetCurrentCoordinateCalculator() as ICategoryCoordinateCalculator<DateTime>;
            if (categoryCoordinateCalculator != null)
            {
                _cashedBasePoints.AddRange(GetBaseDataValues().Select(point => new ComparablePoint(
                    point.X is DateTime ? point.X : categoryCoordinateCalculator.TransformIndexToData((int)point.X.ToDouble()), point.Y)));
            }

            _timeFrameWasChanged = true;
        }

        public override void Update(ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator)
        {
            if (_timeFrameWasChanged && IsLoaded && _cashedBasePoints.Count > 0)
            {
                var cashedBasePoints = _cashedBasePoints.ToArray();
                _cashedBasePoints.Clear();
                for (var i = 0; i < cashedBasePoints.Length; i++)
                {
                    SetBasePoint(cashedBasePoints[i].X, cashedBasePoints[i].Y, i);
                }
            }

            base.Update(xCoordinateCalculator, yCoordinateCalculator);
        }

        protected void TryUpdate(ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator)
        {
            if (xCoordinateCalculator != null && yCoordinateCalculator != null)
            {
                Update(xCoordinateCalculator, yCoordinateCalculator);
            }
        }

        public override void OnAttached()
        {
            isReattached = true;
            base.OnAttached();
            isReattached = false;
        }

        protected override void OnAnnotationLoaded(object sender, RoutedEventArgs e)
        {
            _isReadyToUpdateAfterUnload = _wasUnloaded;
            _wasUnloaded = false;
            base.OnAnnotationLoaded(sender, e);
        }

        protected override void AttachAnnotation(IAnnotation item)
        {
            base.AttachAnnotation(item);
            item.DragDelta -= OnMovingPartDragged;
            if (GetMovingPart((AnnotationBase)item))
            {
                item.DragDelta += OnMovingPartDragged;
            }
        }

        protected override void DetachAnnotation(IAnnotation item)
        {
            item.DragDelta -= OnMovingPartDragged;
            base.DetachAnnotation(item);
        }

        /// <summary>
        /// Marks the annotation drawn and tells the listeners (the creation modifier, the view
        /// model).
        /// </summary>
        protected void OnAnnotationCreated()
        {
            IsCreated = true;
            AnnotationCreated?.Invoke(this, new AnnotationCreationArgs(this));
        }

        /// <summary>
        /// A dragged moving part has moved base points: the other parts follow them.
        /// </summary>
        private void OnMovingPartDragged(object sender, AnnotationDragDeltaEventArgs e)
        {
            var points = GetBaseDataValues();
            for (var i = 0; i < points.Length; i++)
            {
                SetBasePoint(points[i].X, points[i].Y, i);
            }

            Refresh();
        }

        /// <summary>
        /// An annotation made for a trading view model is the one its view model passes points to.
        /// </summary>
        private static void OnDataContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = e.NewValue as ITradingAnnotationViewModel;
            if (viewModel != null)
            {
                viewModel.Annotation = (ITradingAnnotation)d;
            }
        }
    }
}
