using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SciChart.Charting;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;

/// <summary>
/// Internal class which controls the display of <see cref="Thumb"/> resize adorners
/// used to repositiong point on an <see cref="IAnnotation"/>
/// </summary>
/// <seealso cref="SciChart.Charting.Visuals.Annotations.IAnnotationResizeAdorner" />
internal class AnnotationResizeAdorner : AnnotationAdornerBase, IAnnotationResizeAdorner, IAnnotationAdorner
{
    /// <summary>
    /// One grip per base point, in the same order; a grip's list index is the base point index it
    /// edits.
    /// </summary>
    private readonly List<Thumb> adornerMarkers = new List<Thumb>();
    /// <summary>
    /// Snapshot from the last UpdatePositions; drag deltas are applied to these values.
    /// </summary>
    private Point[] basePoints;
    private double horizontalChange;
    private double verticalChange;
    /// <summary>
    /// Re-entrancy guard, since moving the annotation can trigger UpdatePositions again while it is
    /// running.
    /// </summary>
    private bool isChangingPositions;

    /// <summary>
    /// Constructor
    /// </summary>
    public AnnotationResizeAdorner(IAnnotation adornedAnnotation)
        : base(adornedAnnotation)
    {
    }

    /// <summary>
    /// Called to initialize the adorner
    /// </summary>
    public override void Initialize()
    {
        Clear();
        UpdatePositions();
    }

    /// <summary>
    /// Called to create an adorner at the component level
    /// </summary>
    /// <param name="point">The point.</param>
    private void CreateAdorner(Point point)
    {
        Thumb thumb = new Thumb
        {
            DataContext = AdornedAnnotation
        };

        // The custom grip style is only applied for AnnotationBase-derived annotations; others
        // keep the default Thumb style.
        if (base.AdornedAnnotation is AnnotationBase adornedAnnotation)
        {
            if (adornedAnnotation.ResizingGripsStyle != null)
            {
                thumb.Style = adornedAnnotation.ResizingGripsStyle;
            }
        }
        ParentCanvas.Children.Add(thumb);
        thumb.DragDelta += OnThumbDragDelta;
        thumb.DragStarted += OnThumbDragStarted;
        thumb.DragCompleted += OnThumbDragCompleted;
        // Touch down is marked handled so touches on a grip do not also reach the chart below.
        thumb.TouchDown += (s, e) => e.Handled = true;
        adornerMarkers.Add(thumb);
    }

    /// <summary>
    /// /// Called when [thumb drag completed]. This event is triggered when the DragThumb is released.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.Windows.Controls.Primitives.DragCompletedEventArgs"/> instance containing the event data.</param>
    private void OnThumbDragCompleted(object sender, DragCompletedEventArgs e)
    {
        var thumb = sender as Thumb;
        if (!(sender is Thumb))
        {
            return;
        }

        // Pairs with the capture taken in OnThumbDragStarted so the mouse is not left captured by
        // the grip.
        thumb.ReleaseMouseCapture();

        var annotation = AdornedAnnotation;
        if (annotation == null || !annotation.IsEditable)
        {
            return;
        }

        annotation.OnDragEnded();
    }

    /// <summary>
    /// /// Called when [thumb drag started]. This event is triggered when the DragThumb is pressed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.Windows.Controls.Primitives.DragStartedEventArgs"/> instance containing the event data.</param>
    private void OnThumbDragStarted(object sender, DragStartedEventArgs e)
    {
        var thumb = sender as Thumb;
        if (!(sender is Thumb))
        {
            return;
        }

        // Capture keeps drag events coming to this grip even when the pointer leaves its bounds.
        thumb.CaptureMouse();

        var annotation = AdornedAnnotation;
        if (annotation == null || !annotation.IsEditable)
        {
            return;
        }

        annotation.OnDragStarted();
    }

    /// <summary>
    /// Clears this instance.
    /// </summary>
    public override void Clear()
    {
        adornerMarkers.ForEachDo(DismantleCustomisedAdorner);
        adornerMarkers.Clear();
    }

    /// <summary>
    /// Dismantles the customised adorner at the component level
    /// </summary>
    /// <param name="thumb">The thumb.</param>
    private void DismantleCustomisedAdorner(Thumb thumb)
    {
        // Only the drag handlers are detached here; the touch lambda cannot be removed but goes
        // with the removed grip.
        thumb.DataContext = null;
        thumb.DragStarted -= OnThumbDragStarted;
        thumb.DragCompleted -= OnThumbDragCompleted;
        thumb.DragDelta -= OnThumbDragDelta;
        ParentCanvas.Children.Remove(thumb);
    }

    /// <summary>
    /// Updates the marker positions.
    /// </summary>
    /// <param name="points">The points.</param>
    private void UpdateMarkerPositions(Point[] points)
    {
        Point pointToUpdate = default(Point);
        foreach (var marker in adornerMarkers)
        {
            // Lists index matches base point index, so grips must be created in base point order.
            pointToUpdate = points[adornerMarkers.IndexOf(marker)];
            // Offsetting by half the size centres the grip on its point; with an unset (NaN) size
            // the position is NaN.
            pointToUpdate.X -= marker.Width / 2;
            pointToUpdate.Y -= marker.Height / 2;

            Canvas.SetLeft(marker, pointToUpdate.X);
            Canvas.SetTop(marker, pointToUpdate.Y);
        }
    }

    /// <summary>
    /// Updates the positions.
    /// </summary>
    public override void UpdatePositions()
    {
        if (isChangingPositions)
        {
            return;
        }
        try
        {
            isChangingPositions = true;
            basePoints = AdornedAnnotation.GetBasePoints();
            if (basePoints != null && basePoints.Length > 0)
            {
                // Grips are created only once; a later change in the number of base points is not
                // reflected until Clear runs.
                if (adornerMarkers.Count == 0)
                {
                    basePoints.ForEachDo(CreateAdorner);
                }
            }

            // Skipped only when the annotation returns null.
            if (basePoints != null)
            {
                UpdateMarkerPositions(basePoints);
            }
        }
        finally
        {
            isChangingPositions = false;
        }
    }

    /// <summary>
    /// Called when [thumb drag delta]. This event is triggered when the thumb is dragged.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.Windows.Controls.Primitives.DragDeltaEventArgs"/> instance containing the event data.</param>
    private void OnThumbDragDelta(object sender, DragDeltaEventArgs e)
    {
        var annotation = AdornedAnnotation;
        if (!annotation.IsEditable)
        {
            return;
        }

        var thumb = sender as Thumb;
        // The drag delta is added to the stored base point, not accumulated, so basePoints must be
        // refreshed between deltas for moves to add up.
        horizontalChange = e.HorizontalChange;
        verticalChange = e.VerticalChange;

        // Movement along a blocked axis is zeroed; with None both changes are zero.
        var xChange = (annotation.ResizeDirections == XyDirection.YDirection ||
                       annotation.ResizeDirections == XyDirection.None)
            ? 0
            : horizontalChange;
        var yChange = (annotation.ResizeDirections == XyDirection.XDirection ||
                       annotation.ResizeDirections == XyDirection.None)
            ? 0
            : verticalChange;

        var index = adornerMarkers.IndexOf(thumb);
        var point = basePoints[index];

        point.X += xChange;
        point.Y += yChange;            

        // Resizable annotations move only the dragged point; otherwise the same delta moves the
        // whole annotation.
        if(annotation.IsResizable)
            annotation.SetBasePoint(point, index);
        else
            annotation.MoveAnnotation(xChange,yChange);

        annotation.OnDragDelta();
    }

    /// <summary>
    /// @ see <see cref="IAnnotationResizeAdorner.AdornerMarkers"/>
    /// </summary>
    public IEnumerable<Thumb> AdornerMarkers => adornerMarkers;
}
