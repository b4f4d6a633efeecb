using System;
using System.Windows;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Events;
using SciChart.Core.Framework;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// Something drawn over (or under) a chart at data values of its axes: a line, a box, a text,
    /// a marker. The surface places it by its X1, Y1 (and X2, Y2) on each frame; when editable the
    /// user selects it, drags it and moves its base points.
    /// </summary>
    public interface IAnnotation : IHitTestable
    {
        event EventHandler Selected;

        event EventHandler Unselected;

        event EventHandler<EventArgs> DragStarted;

        event EventHandler<EventArgs> DragEnded;

        event EventHandler<AnnotationDragDeltaEventArgs> DragDelta;

        ISciChartSurface ParentSurface { get; set; }

        object DataContext { get; set; }

        IAxis XAxis { get; }

        IAxis YAxis { get; }

        string XAxisId { get; set; }

        string YAxisId { get; set; }

        IComparable X1 { get; set; }

        IComparable Y1 { get; set; }

        IComparable X2 { get; set; }

        IComparable Y2 { get; set; }

        AnnotationCoordinateMode CoordinateMode { get; set; }

        AnnotationCanvas AnnotationCanvas { get; set; }

        XyDirection DragDirections { get; set; }

        XyDirection ResizeDirections { get; set; }

        bool IsEditable { get; set; }

        bool IsSelected { get; set; }

        bool IsHidden { get; set; }

        bool IsAttached { get; }

        /// <summary>
        /// Whether dragging a base point moves that point alone; otherwise it moves the whole
        /// annotation.
        /// </summary>
        bool IsResizable { get; }

        void OnAttached();

        void OnDetached();

        /// <summary>
        /// Places the annotation with the coordinate calculators of its axes.
        /// </summary>
        void Update(ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator);

        /// <summary>
        /// Places the annotation with the current coordinates of its axes.
        /// </summary>
        void Refresh();

        /// <summary>
        /// The points (pixels on its canvas) the user can drag to reshape the annotation.
        /// </summary>
        Point[] GetBasePoints();

        void SetBasePoint(Point newPoint, int index);

        void MoveAnnotation(double horizontalOffset, double verticalOffset);

        void OnDragStarted();

        void OnDragEnded();

        void OnDragDelta();
    }

    /// <summary>
    /// How an annotation of a kind is placed in a coordinate system (its base points, whether it
    /// is in view, where it moves to).
    /// </summary>
    public interface IAnnotationPlacementStrategy
    {
        void PlaceAnnotation(AnnotationCoordinates coordinates);

        Point[] GetBasePoints(AnnotationCoordinates coordinates);

        void SetBasePoint(Point newPoint, int index);

        bool IsInBounds(AnnotationCoordinates coordinates, IAnnotationCanvas annotationCanvas);

        void MoveAnnotationTo(AnnotationCoordinates coordinates, double horizontalOffset, double verticalOffset, IAnnotationCanvas annotationCanvas);
    }
}
