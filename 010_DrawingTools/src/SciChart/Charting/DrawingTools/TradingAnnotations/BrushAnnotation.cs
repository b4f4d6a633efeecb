/*
 * A freehand brush stroke annotation that stores data-space points and draws them as two matching
 * polylines, a main line and a ghost line. While attached, SetBasePoint and UpdateBasePoint turn
 * each data point into pixels and append it to both polylines and to _basePoints. These three
 * lists stay index-aligned. While not attached, points are queued in InitialBasePoints and
 * replayed on Loaded or when that collection gains items. Update re-projects data into pixels on
 * every redraw, unless SetCashedBasePoints has flagged a one-off projection from the cached
 * DateTime list. Dragging snapshots the pixel points on press and offsets that snapshot.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.DrawingTools.TradingAnnotations.Models;
using SciChart.Charting.DrawingTools.TradingAnnotations.ViewModels;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Events;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Core.Helpers;
using SciChart.Core.Utility;
using SciChart.Core.Utility.Mouse;
using SciChart.Data.Utility;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    /// <summary>
    /// Template parts looked up in OnApplyTemplate; _polyline and _ghostPolyline must exist before
    /// any point is added or updated.
    /// </summary>
    [TemplatePart(Name = "PART_Polyline", Type = typeof(Polyline))]
    [TemplatePart(Name = "PART_GhostPolyline", Type = typeof(Polyline))]
    [TemplatePart(Name = "PART_LineAnnotationRoot", Type = typeof(Grid))]
    [LicenseProvider(typeof(AnnotationQuasaliaLicenseProvider))]
    public class BrushAnnotation : AnnotationBase, ITradingAnnotation
    {
        #region DependencyProperties

        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(BrushAnnotation), new PropertyMetadata(Brushes.Green));
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(BrushAnnotation), new PropertyMetadata(1.0));

        /// <summary>
        /// Moves the CollectionChanged subscription from the old collection to the new one, so only
        /// the current InitialBasePoints feeds InitialPointsCollectionChanged.
        /// </summary>
        public static readonly DependencyProperty InitialBasePointsProperty = DependencyProperty.Register("InitialBasePoints", typeof(ObservableCollection<ComparablePoint>), typeof(BrushAnnotation), new PropertyMetadata((d, e) =>
        {
            var self = (BrushAnnotation)d;
            var newPoints = (ObservableCollection<ComparablePoint>)e.NewValue;

            if (newPoints != null)
                newPoints.CollectionChanged += self.InitialPointsCollectionChanged;

            var oldPoints = (ObservableCollection<ComparablePoint>)e.OldValue;

            if (oldPoints != null)
                oldPoints.CollectionChanged -= self.InitialPointsCollectionChanged;
        }));

        #endregion DependencyProperties

        #region Template Parts

        /// <summary>
        /// Raised from SetBasePoint each time a point is added once the polyline already has at
        /// least one point.
        /// </summary>
        public event EventHandler<AnnotationCreationArgs> AnnotationCreated;

        public ObservableCollection<ComparablePoint> InitialBasePoints
        {
            get
            {
                return (ObservableCollection<ComparablePoint>) GetValue(InitialBasePointsProperty);
            }
            set
            {
                SetValue(InitialBasePointsProperty, value);
            }
        }

        public double StrokeThickness
        {
            get
            {
                return (double) GetValue(StrokeThicknessProperty);
            }
            set
            {
                SetValue(StrokeThicknessProperty, value);
            }
        }

        public Brush Stroke
        {
            get
            {
                return (Brush)GetValue(StrokeProperty);
            }
            set
            {
                SetValue(StrokeProperty, value);
            }
        }

        /// <summary>
        /// Becomes true only if AnnotationCreated had a subscriber when it was raised.
        /// </summary>
        public bool IsCreated { get; private set; }

        private Polyline _polyline;
        private Polyline _ghostPolyline;
        /// <summary>
        /// Pixel points captured on pointer press; MoveAnnotationTo offsets this copy instead of
        /// the live points, so drag offsets do not compound.
        /// </summary>
        private PointCollection _storedPointCollection;

        /// <summary>
        /// Data-space values, one per polyline point at the same index.
        /// </summary>
        private List<ComparablePoint> _basePoints = new List<ComparablePoint>();
        /// <summary>
        /// Set by SetCashedBasePoints and cleared by UpdateChartCoordinates, so the cached
        /// projection runs on one Update pass only.
        /// </summary>
        private bool _needToUpdateChart;

        /// <summary>
        /// Copy of _basePoints whose X values are DateTime, filled by SetCashedBasePoints when the
        /// X axis uses a category calculator.
        /// </summary>
        protected readonly List<ComparablePoint> _cashedBasePoints = new List<ComparablePoint>();

        #endregion Template Parts

        static BrushAnnotation()
        {
            // Lets an ITradingAnnotationViewModel set as DataContext receive a reference to this
            // annotation.
            DataContextProperty.OverrideMetadata(typeof(BrushAnnotation), new FrameworkPropertyMetadata(OnNewDataContext));
        }

        public BrushAnnotation()
        {
            DefaultStyleKey = typeof(BrushAnnotation);
            // Each instance gets its own collection, and the property callback subscribes to its
            // changes.
            SetCurrentValue(InitialBasePointsProperty, new ObservableCollection<ComparablePoint>());
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _polyline = GetAndAssertTemplateChild<Polyline>("PART_Polyline");
            _ghostPolyline = GetAndAssertTemplateChild<Polyline>("PART_GhostPolyline");
            AnnotationRoot = GetAndAssertTemplateChild<Grid>("PART_LineAnnotationRoot");
        }

        private static void OnNewDataContext(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var annotation = (ITradingAnnotation) dependencyObject;
            var newDataContextVm = args.NewValue as ITradingAnnotationViewModel;

            if (newDataContextVm != null && annotation != null)
            {
                newDataContextVm.Annotation = annotation;
            }
        }

        /// <summary>
        /// Converts each pixel point from GetBasePoints back into axis data values with
        /// FromCoordinate.
        /// </summary>
        public ComparablePoint[] GetBaseDataValues()
        {
            var basePoints = GetBasePoints();
            var result = new ComparablePoint[basePoints.Length];

            for (var i = 0; i < basePoints.Length; i++)
            {
                var point = basePoints[i];
                var x = FromCoordinate(point.X, XAxis);
                var y = FromCoordinate(point.Y, YAxis);
                result[i] = new ComparablePoint(x, y);
            }

            return result;
        }

        public void SetCashedBasePoints()
        {
            // Null when the X axis has no DateTime category calculator; the cache then stays empty
            // but the flag is still set, so the next loaded Update projects zero points.
            var categoryCoordinateCalculator = XAxis.GetCurrentCoordinateCalculator() as ICategoryCoordinateCalculator<DateTime>;

            // you must first clear the list
            _cashedBasePoints.Clear();

            if (categoryCoordinateCalculator != null)
            {
                for (var i = 0; i < _basePoints.Count; i++)
                {
                    var point = _basePoints[i];
                    // A non-DateTime X is treated as a bar index and truncated, e.g. 12.7 becomes
                    // index 12 before TransformIndexToData.
                    var x = (point.X is DateTime) ? point.X : categoryCoordinateCalculator.TransformIndexToData((int)Convert.ToDouble(point.X));
                    _cashedBasePoints.Add(new ComparablePoint(x, point.Y));
                }
            }

            _needToUpdateChart = true;
        }

        protected virtual void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            if (IsLoaded)
            {
                // Replays queued points only once the annotation is attached to axes, since
                // SetBasePoint needs XAxis and YAxis.
                if (IsAttached)
                    foreach (var point in InitialBasePoints)
                        SetBasePoint(point.X, point.Y);
            }
        }

        private void InitialPointsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var newItems = e.NewItems;

            // Only added items are appended; removals carry no NewItems and are ignored.
            if (IsLoaded && IsAttached && newItems != null)
            {
                foreach (ComparablePoint point in newItems)
                    SetBasePoint(point.X, point.Y);
            }
        }

        /// <summary>
        /// Reads back a pixel point already written to _polyline, so the data value in _basePoints
        /// follows a drag or a cached projection.
        /// </summary>
        private void UpdateBasePointLocation(int pointIndex)
        {
            var polylinePoint = _polyline.Points[pointIndex];

            var pointX = FromCoordinate(polylinePoint.X, XAxis);
            var pointY = FromCoordinate(polylinePoint.Y, YAxis);

            _basePoints[pointIndex] = new ComparablePoint(pointX, pointY);
        }

        /// <summary>
        /// Either applies the pending cached projection or re-projects every stored data point, so
        /// the line tracks axis zoom and scroll.
        /// </summary>
        public override void Update(ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator)
        {
            if (IsLoaded && _needToUpdateChart)
            {
                UpdateChartCoordinates();
            }
            else
            {
                for (var i = 0; i < _basePoints.Count; i++)
                {
                    var basePoint = _basePoints[i];
                    var x = XAxis.GetCoordinate(basePoint.X);
                    var y = YAxis.GetCoordinate(basePoint.Y);
                    var point = new Point(x, y);

                    // Writes by index, which relies on both polylines having at least as many
                    // points as _basePoints; SetBasePoint and UpdateBasePoint add to all three
                    // together.
                    _polyline.Points[i] = point;
                    _ghostPolyline.Points[i] = point;
                }
            }

            base.Update(xCoordinateCalculator, yCoordinateCalculator);
        }

        private void UpdateChartCoordinates()
        {
            for (var i = 0; i < _cashedBasePoints.Count; i++)
            {
                var basePoint = _cashedBasePoints[i];
                var x = XAxis.GetCoordinate(basePoint.X);
                var y = YAxis.GetCoordinate(basePoint.Y);
                var point = new Point(x, y);

                _polyline.Points[i] = point;
                _ghostPolyline.Points[i] = point;
                // Rewrites _basePoints from the new pixel position, so later Update calls project
                // the converted values.
                UpdateBasePointLocation(i);
            }

            _needToUpdateChart = false;

            base.Refresh();
        }

        protected override void OnAnnotationPointerPressed(ModifierMouseArgs e)
        {
            // Copies the points so later edits to the live polyline do not change the snapshot.
            _storedPointCollection = new PointCollection(_polyline.Points);
            base.OnAnnotationPointerPressed(e);
        }

        /// <summary>
        /// Only the first and last points are reported, so endpoint-based behaviour uses the
        /// stroke's ends; no points gives an empty array.
        /// </summary>
        protected override Point[] GetBasePoints(AnnotationCoordinates coordinates)
        {
            if (!_polyline.Points.IsNullOrEmpty())
            {
                return new[] { _polyline.Points.First(), _polyline.Points.Last() };
            }
            return new Point[0];
        }

        protected override Cursor GetSelectedCursor()
        {
            return Cursors.SizeAll;
        }

        /// <summary>
        /// Point is a struct, so storedPoint changes only a local copy. For example, pressing at
        /// (100,50) and dragging by (10,-5) gives (110,45); a later offset of (20,-5) gives
        /// (120,45), not (130,40).
        /// </summary>
        protected override void MoveAnnotationTo(AnnotationCoordinates coordinates, double horizOffset, double vertOffset)
        {
            for (var i = 0; i < _storedPointCollection.Count; i++)
            {
                var storedPoint = _storedPointCollection[i];
                storedPoint.X += horizOffset;
                storedPoint.Y += vertOffset;

                _polyline.Points[i] = storedPoint;
                _ghostPolyline.Points[i] = storedPoint;
                UpdateBasePointLocation(i);
            }
            // Notifies listeners of the drag offset after both polylines and the data points are
            // moved.
            OnAnnotationDragging(new AnnotationDragDeltaEventArgs(horizOffset, vertOffset));
        }

        /// <summary>
        /// When the annotation is not hidden, only the adorner markers are removed and the stroke
        /// stays visible.
        /// </summary>
        protected override void MakeInvisible()
        {
            if (IsHidden)
            {
                base.MakeInvisible();
            }
            else
            {
                HideAdornerMarkers();
            }
        }

        public void SetBasePoint(IComparable x, IComparable y)
        {
            if (IsAttached)
            {
                var point = new Point(XAxis.GetCoordinate(x), YAxis.GetCoordinate(y));
                _polyline.Points.Add(point);
                _ghostPolyline.Points.Add(point);
                _basePoints.Add(new ComparablePoint(x, y));

                // The first point alone does not count as a created annotation.
                if (_polyline.Points.Count > 1)
                    OnAnnotationCreated();
            }

            // Adding to InitialBasePoints raises CollectionChanged, but the handler ignores it
            // while detached, so the point is only drawn after the Loaded replay.
            if (!IsAttached && InitialBasePoints != null)
            {
                InitialBasePoints.Add(new ComparablePoint(x, y));
            }
        }

        /// <summary>
        /// While attached, the index is ignored and a point is appended only if it is more than 1
        /// pixel from the last point on either axis. For example, from last (100,50), the point
        /// (100.8,50.5) is dropped and (101.5,50) is appended.
        /// </summary>
        public void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
            if (IsAttached)
            {
                var xCoordinate = XAxis.GetCoordinate(x);
                var yCoordinate = YAxis.GetCoordinate(y);
                var lastPoint = _polyline.Points.Last();

                if (Math.Abs(xCoordinate - lastPoint.X) > 1 || Math.Abs(yCoordinate - lastPoint.Y) > 1)
                {
                    var point = new Point(XAxis.GetCoordinate(x), YAxis.GetCoordinate(y));
                    _polyline.Points.Add(point);
                    _ghostPolyline.Points.Add(point);
                    _basePoints.Add(new ComparablePoint(x, y));
                }
            }

            // While detached, the queued point at index is overwritten and written back through
            // the indexer; an out-of-range index is ignored.
            if (!IsAttached && InitialBasePoints != null && index >= 0 && index < InitialBasePoints.Count)
            {
                var basePoint = InitialBasePoints[index];
                basePoint.X = x;
                basePoint.Y = y;
                InitialBasePoints[index] = basePoint;
            }
        }

        public override void OnAttached()
        {
            base.OnAttached();
            // Queued InitialBasePoints are replayed when the control loads after attachment;
            // OnDetached removes this handler again.
            Loaded += OnLoaded;
        }

        public override void OnDetached()
        {
            base.OnDetached();
            Loaded -= OnLoaded;
        }

        protected void OnAnnotationCreated()
        {
            // Copies the delegate to a local before the null check, so a subscriber removed in
            // between does not cause a null call.
            var annotationCreated = AnnotationCreated;

            if (annotationCreated != null)
            {
                IsCreated = true;
                annotationCreated(this, new AnnotationCreationArgs(this));
            }
        }
    }
}
