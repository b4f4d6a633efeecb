using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using SciChart.Charting;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.DrawingTools.TradingAnnotations.Models;
using SciChart.Charting.DrawingTools.TradingAnnotations.ViewModels;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Utility.Mouse;
using SciChart.Charting.Visuals.Events;
using SciChart.Core.Utility;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Licensing;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Documents;
using System.Windows.Controls;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    /// <summary>
    /// Represents a trading annotation polygon used to render dynamic polygon shapes on a chart - such as triangles used 
    /// to annotate buy/sell signals. 
    /// </summary>
    /// <remarks>
    /// Use this annotation and set a DataContext that implements the IPolygonAnnotationViewModel interface to render data-dependent 
    /// polygon shapes
    /// </remarks>
    [TemplatePart(Name = "PART_Polygon", Type = typeof(System.Windows.Shapes.Polygon))]
    [LicenseProvider(typeof(AnnotationQuasaliaLicenseProvider))]
    public class PolygonAnnotation : AnnotationBase, IPolygonAnnotation, ITradingAnnotation
    {
        #region  Dependency properties
        /// <summary>
        /// Defines an ID for the annotation, used to relate annotations together
        /// </summary>
        public static readonly DependencyProperty IdProperty = DependencyProperty.Register(Strings.Id, typeof(string), typeof(PolygonAnnotation), new PropertyMetadata(string.Empty));
        /// <summary>
        /// Defines the count of base points
        /// </summary>
        public static readonly DependencyProperty BasePointsCountProperty = DependencyProperty.Register(Strings.BasePointsCount, typeof(int), typeof(PolygonAnnotation), new PropertyMetadata(5));
        /// <summary>
        /// Defines the Stroke (i.e. the line color) of the annotation
        /// </summary>
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(Strings.Stroke, typeof(Brush), typeof(PolygonAnnotation), new PropertyMetadata(System.Windows.Media.Brushes.Green));
        /// <summary>
        /// Defines the Stroke thickness of the annotation
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(Strings.StrokeThickness, typeof(double), typeof(PolygonAnnotation), new PropertyMetadata(0.0));
        /// <summary>
        /// Defines the fill of the annotation
        /// </summary>
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register(Strings.Fill, typeof(Brush), typeof(PolygonAnnotation), new PropertyMetadata(System.Windows.Media.Brushes.Green));

        /// <summary>
        /// Raised when SetBasePoint is called after BasePointsCount corners are already placed.
        /// </summary>
        public event EventHandler<AnnotationCreationArgs> AnnotationCreated;
		/// <summary>
        /// Defines list of base points
        /// </summary>
        public static readonly DependencyProperty InitialBasePointsProperty = DependencyProperty.Register(Strings.InitialBasePoints, typeof(ObservableCollection<ComparablePoint>), typeof(PolygonAnnotation), new PropertyMetadata(null, OnBasePointsChanged));
        #endregion
        #region Private fields
        /// <summary>
        /// Polygon, displayed in annotation
        /// </summary>
        private Polygon _polygon;
        /// <summary>
        /// List of annotation base points in data coordinates
        /// </summary>
        private readonly List<ComparablePoint> _basePoints = new List<ComparablePoint>();
        /// <summary>
        /// List of annotation base points in coordinates of xAxis and yAxis
        /// </summary>
        private Point[] _saveBasePoints;
        /// <summary>
        /// Time, when Mouse.Left button is pressed
        /// </summary>
        private DateTime _pointerLeftDownTime;
        #endregion

        public ObservableCollection<ComparablePoint> InitialBasePoints
        {
            get => (ObservableCollection<ComparablePoint>)GetValue(InitialBasePointsProperty);
            set => SetValue(InitialBasePointsProperty, value);
        }
        private static void OnBasePointsChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            PolygonAnnotation annotation = (PolygonAnnotation)source;
            ObservableCollection<ComparablePoint> collection = (ObservableCollection<ComparablePoint>)e.NewValue;
            // The handler moves from the old collection to the new one, so edits to a replaced
            // collection no longer add corners.
            if (collection != null)
            {
                collection.CollectionChanged += annotation.basePoints_CollectionChanged;
            }
            ObservableCollection<ComparablePoint> oldCollection = (ObservableCollection<ComparablePoint>)e.OldValue;
            if (oldCollection != null)
            {
                oldCollection.CollectionChanged -= annotation.basePoints_CollectionChanged;
            }
        }
        private void basePoints_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are applied, and only once loaded and attached. Removals and moves
            // leave the corners unchanged. Points added before loading are picked up by
            // LoadBasePoints instead.
            IList newItems = e.NewItems;
            if (newItems != null && IsLoaded && IsAttached)
            {
                foreach (var item in newItems)
                {
                    var point = (ComparablePoint)item;
                    SetBasePoint(point.X, point.Y);
                }
            }
        }

        protected override void OnAnnotationLoaded(object sender, RoutedEventArgs e)
        {
            LoadBasePoints();
        }

        private void LoadBasePoints()
        {
            if (IsLoaded && IsAttached && (this.ParentAnnotation == null))
            {
                // Iterates a copy, so changes to InitialBasePoints during the loop do not break
                // the enumeration. Polygons with a parent annotation are skipped because the
                // parent places their corners.
                foreach (var point in InitialBasePoints.ToList())
                {
                    SetBasePoint(point.X, point.Y);
                }
            }
        }
        /// <summary>
        /// Gets or sets the ID of this annotation for the purpose of associating annotations together
        /// </summary>
        public string Id
        {
            get { return (string)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        /// <summary>
        /// Gets or sets the count of base points
        /// </summary>
        public int BasePointsCount
        {
            get { return (int)GetValue(BasePointsCountProperty); }
            set { SetValue(BasePointsCountProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Stroke (i.e. the line color) of the annotation
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Stroke thickness of the annotation
        /// </summary>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }
        /// <summary>
        /// Gets or sets the fill of the annotation
        /// </summary>
        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value indicating if mouse.left button is pressed
        /// </summary>
        public bool IsMouseLeftDown { get; private set; }
        /// <summary>
        /// Gets or sets a value indicating if annotation is dragging
        /// </summary>
        public bool IsDragging { get; private set; }
        /// <summary>
        /// Gets or sets a value indicating if annotation is fully created
        /// </summary>
        public bool IsCreated { get; private set; }
        /// <summary>
        /// Set cashed values of base points coordinates on xAxis and yAxis in <see cref="_basePoints"/>
        /// </summary>
        /// <param name="index">index of base point</param>
        private void UpdBasePoint(int index)
        {
            // Runs only once loaded; before that the cached data value is left as it was. index
            // must exist in both _polygon.Points and _basePoints.
            if (IsLoaded)
            {
                Point polygonPoint = _polygon.Points[index];
                _basePoints[index] = new ComparablePoint(XAxis.GetDataValue(polygonPoint.X), YAxis.GetDataValue(polygonPoint.Y));
            }
        }

        /// <summary>
        /// Get array of annotation base points in data coordinates
        /// </summary>
        /// <returns>Array of ComparablePoints</returns>
        public ComparablePoint[] GetBaseDataValues()
        {
            // Converts the current pixel corners back to data values through the axes, so the
            // result reflects the latest render.
            Point[] points = GetBasePoints();
            ComparablePoint[] result = new ComparablePoint[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                Point point = points[i];
                var x = XAxis.GetDataValue(point.X);
                var y = YAxis.GetDataValue(point.Y);

                result[i] = new ComparablePoint(x, y);
            }
            return result;
        }

        public void SetCashedBasePoints()
        {
        }
        /// <summary>
        /// Defines the method to update the annotation rendering for each render pass.
        /// </summary>
        /// <param name="xCoordinateCalculator">An <see cref="ICoordinateCalculator"/> to be used to convert this Annotation's x-coordinate into pixel x-coordinate. This
        ///                                     will be different depending on whether the Annotation is x1,y1 or relative to another viewport.
        ///                                     Coordinates are relative to the parent SciChartSurface
        /// </param>
        /// <param name="yCoordinateCalculator">An <see cref="ICoordinateCalculator"/> to be used to convert this Annotation's y-coordinate into pixel y-coordinate. This
        ///                                     will be different depending on whether the Annotation is x1,y1 or relative to another viewport.
        ///                                     Coordinates are relative to the parent SciChartSurface</param>
        public override void Update(ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator)
        {
            if (IsAttached)
            {
                AnnotationBase parent = this.ParentAnnotation;
                if (parent != null)
                {
                    // A polygon owned by a trading annotation has its corners placed by that
                    // parent through its Id, so its own data points are not reprojected here.
                    var annotation = this.ParentAnnotation as TradingAnnotationBase;
                    if (annotation != null)
                    {
                        annotation.UpdatePolygonById(this.Id);
                        base.Update(xCoordinateCalculator, yCoordinateCalculator);
                        return;
                    }
                }
                // Mapping the stored data values to pixels on every render pass keeps the shape
                // fixed to the data during zoom and pan. _polygon.Points must hold at least as
                // many entries as _basePoints.
                int count = 0;
                while (count < _basePoints.Count)
                {
                    ComparablePoint point = _basePoints[count];
                    _polygon.Points[count] = new Point(XAxis.GetCoordinate(point.X).ToDouble(), YAxis.GetCoordinate(point.Y).ToDouble());
                    count++;
                }
            }
            base.Update(xCoordinateCalculator, yCoordinateCalculator);
        }
        static PolygonAnnotation()
        {
            DataContextProperty.OverrideMetadata(typeof(PolygonAnnotation), new FrameworkPropertyMetadata(OnAttach));
        }

        public PolygonAnnotation()
        {
            DefaultStyleKey = typeof(PolygonAnnotation);
            SetCurrentValue(InitialBasePointsProperty, new ObservableCollection<ComparablePoint>());
        }

        /// <summary>
        /// Gets the polygon from the applied template
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _polygon = GetAndAssertTemplateChild<System.Windows.Shapes.Polygon>("PART_Polygon");
        }
        protected override Point[] GetBasePoints(AnnotationCoordinates coordinates)
        {
            // Returns a copy of the current pixel corners. The coordinates argument is not used.
            return _polygon.Points.ToArray();
        }
        protected override Cursor GetSelectedCursor()
        {
            return Cursors.SizeAll;
        }
        #region event handlers
        /// <summary>
        /// When we attach the PolygonAnnotation to the parent TradingAnnotation we need to set its ViewModel
        /// </summary>
        private static void OnAttach(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ITradingAnnotation tradingAnnotation = (ITradingAnnotation)d;
            // A view model already linked to an annotation keeps that link; only an unset one is
            // filled in.
            if (e.NewValue is ITradingAnnotationViewModel viewModel && tradingAnnotation != null && viewModel != null && viewModel.Annotation == null)
            {
                viewModel.Annotation = tradingAnnotation;
            }
        }
        /// <summary>
        /// Get annotation base points values in coordinates on xAxis and yAxis
        /// </summary>
        protected override void OnAnnotationPointerPressed(ModifierMouseArgs e)
        {
            if (!IsSelected && IsEditable)
            {
                _pointerLeftDownTime = DateTime.UtcNow;
                IsMouseLeftDown = true;
            }

            // Taken on every press, before the base handler runs, so MoveAnnotationTo always has a
            // starting shape.
            _saveBasePoints = GetBasePoints(SavedCoordinates);

            base.OnAnnotationPointerPressed(e);
        }
        /// <summary>
        /// Finish drag, set <see cref="IsDragging"/> to false
        /// </summary>
        protected override void OnAnnotationPointerReleased(ModifierMouseArgs e)
        {
            if (IsDragging)
            {
                IsDragging = false;
            }
            IsMouseLeftDown = false;

            base.OnAnnotationPointerReleased(e);
        }
        /// <summary>
        /// If this <see cref="IsDragging"/> is false, set it to true and update <see cref="_saveBasePoints"/>
        /// </summary>
        protected override void OnAnnotationPointerMoved(ModifierMouseArgs e)
        {
            // A move counts as a drag only while the left button is held and at least 2 ms have
            // passed since a press on an unselected, editable annotation. Pressing an already
            // selected annotation never sets IsMouseLeftDown, so its moves do not set IsDragging.
            if (IsMouseLeftDown && DateTime.UtcNow - _pointerLeftDownTime >= TimeSpan.FromMilliseconds(2) && e.MouseButtons == MouseButtons.Left)
            {
                if (!IsDragging)
                {
                    // The first drag move takes a fresh snapshot, so the offsets start from the
                    // shape as it is when dragging begins.
                    _saveBasePoints = GetBasePoints(SavedCoordinates);
                }

                IsDragging = true;
            }

            base.OnAnnotationPointerMoved(e);
        }

        protected override void MakeInvisible()
        {
            // When not hidden, only the adorner markers are removed and the polygon stays drawn.
            if (IsHidden)
            {
                base.MakeInvisible();
            }
            else
            {
                HideAdornerMarkers();
            }
        }

        #endregion
        #region Base_points_implementation
        /// <summary>
        /// Set new base point
        /// </summary>
        /// <param name="newPoint">new base point</param>
        /// <param name="index">index in box</param>
        protected override void SetBasePoint(Point newPoint, int index, IAxis xAxis, IAxis yAxis)
        {
            // The pixel corner is set first because UpdBasePoint reads it back to derive the data
            // value.
            _polygon.Points[index] = newPoint;
            UpdBasePoint(index);
        }
        /// <summary>
        /// Move annotation to new place with offset
        /// </summary>
        /// <param name="horizOffset">horizontal offset</param>
        /// <param name="vertOffset">vertical offset</param>
        protected override void MoveAnnotationTo(AnnotationCoordinates coordinates, double horizOffset, double vertOffset)
        {
            // The offsets count from the press, so they are applied to the snapshot taken then,
            // not to the current corners. Point is a struct, so changing p leaves the snapshot
            // untouched. For a corner saved at (100, 50), offsets (10, -5) then (20, -8) place it
            // at (120, 42), not (130, 37).
            Point[] points = _saveBasePoints;

            for (int i = 0; i < points.Length; i++)
            {
                var p = points[i];
                p.X += horizOffset;
                p.Y += vertOffset;
                MoveBasePointTo(p, i, XAxis, YAxis);
            }

            OnAnnotationDragging(new AnnotationDragDeltaEventArgs(horizOffset, vertOffset));
        }
        #endregion
        #region Serialization
        /// <summary>
        /// Set new count of base points e.g. points count
        /// </summary>
        /// <param name="pointsCount">new base points count</param>
        private void SetBasePointCount(int pointsCount)
        {
            _polygon.Points.Clear();
            for (int i = 0; i < pointsCount; i++)
            {
                // These are placeholder corners; each is overwritten below with its real
                // coordinates.
                _polygon.Points.Add(new Point(0, 0));
            }
        }
        /// <summary>
        /// Update base points values
        /// </summary>
        /// <param name="values">new base points values in coordinates on xAxis and yAxis, contains x and y points coordinates</param>
        internal void UpdateBasePoints(List<IComparable> values)
        {
            int pointsCount = _polygon.Points.Count;
            if (pointsCount == values.Count)
            {
                return;
            }

            // values holds flattened x,y pairs, so [x0, y0, x1, y1] gives two corners. With an odd
            // count the last value is dropped, since 5 / 2 is 2.
            int addValue = values.Count / 2;
            SetBasePointCount(addValue);
            _basePoints.Clear();

            int count = 0;
            int k = 0;
            while (count < addValue)
            {
                _basePoints.Add(new ComparablePoint(values[k], values[k + 1]));
                UpdateBasePoint(count, values[k++], values[k++]);
                count++;
            }
        }
        #endregion
        #region Public setters
        /// <summary>
        /// Add new base point
        /// </summary>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        public void SetBasePoint(IComparable x, IComparable y)
        {
            if (IsAttached)
            {
                if (_polygon == null || _polygon.Points == null)
                {
                    return;
                }
                // A call made once BasePointsCount corners exist adds no corner. It raises
                // AnnotationCreated and refreshes the cached data value of the last corner. With
                // BasePointsCount 3, calls one to three add corners and the fourth completes the
                // shape.
                if (_polygon.Points.Count == BasePointsCount)
                {
                    OnAnnotationCreated();
                    UpdBasePoint(_polygon.Points.Count - 1);
                    return;
                }
                else
                {
                    // The pixel and data lists grow together, so index i names the same corner in
                    // both. Update and UpdBasePoint rely on this alignment.
                    _polygon.Points.Add(new Point(XAxis.GetCoordinate(x), YAxis.GetCoordinate(y)));
                    _basePoints.Add(new ComparablePoint(x, y));
                }
            }
        }
        /// <summary>
        /// Update coordinates of base point
        /// </summary>
        /// <param name="index">Index of updatable point</param>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        public void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
            // Takes data values and converts them to pixels. The pixel is then read back, so the
            // cached data value matches what the axis returns for that pixel. While drawing, the
            // corner that follows the mouse is one past the last, so it is added.
            var point = new Point(XAxis.GetCoordinate(x), YAxis.GetCoordinate(y));
            if (index == _polygon.Points.Count)
            {
                _polygon.Points.Add(point);
                _basePoints.Add(new ComparablePoint(x, y));
            }
            else
            {
                _polygon.Points[index] = point;
            }
            UpdBasePoint(index);
        }
        /// <summary>
        /// Update coordinates of base point
        /// </summary>
        /// <param name="index">Index of updatable point</param>
        /// <param name="xCoord">x coordinate</param>
        /// <param name="yCoord">y coordinate</param>
        public void UpdateBasePoint(int index, double xCoord, double yCoord)
        {
            _polygon.Points[index] = new Point(xCoord, yCoord);
            UpdBasePoint(index);
        }
        #endregion

        #region Events
        protected void OnAnnotationCreated()
        {
            // Copying the delegate first keeps it from turning null between the check and the
            // call. IsCreated becomes true only when at least one handler is subscribed.
            var handler = AnnotationCreated;
            if (handler != null)
            {
                IsCreated = true;
                handler(this, new AnnotationCreationArgs(this));
            }
        }
        #endregion
    }
}
