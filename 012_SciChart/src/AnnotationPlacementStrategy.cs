/*
 * Abstract base for placement strategies tied to one annotation of type E. It stores that
 * annotation for subclasses. Placing, moving, bounds testing and reading or setting base points
 * are left to subclasses, which all work from AnnotationCoordinates.
 */
using System.Windows;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.Annotations;

internal abstract class AnnotationPlacementStrategy<E> : IAnnotationPlacementStrategy
    where E : AnnotationBase
{
    /// <summary>
    /// Set once in the constructor and never reassigned, so a strategy serves a single annotation
    /// for its lifetime.
    /// </summary>
    private readonly E _owner;

    protected AnnotationPlacementStrategy(E owner)
    {
        _owner = owner;
    }

    public E Annotation
    {
        get { return _owner; }
    }

    public abstract void PlaceAnnotation(AnnotationCoordinates coordinates);
    public abstract Point[] GetBasePoints(AnnotationCoordinates coordinates);
    public abstract void SetBasePoint(Point newPoint, int index);
    public abstract bool IsInBounds(AnnotationCoordinates coordinates, IAnnotationCanvas annotationCanvas);
    public abstract void MoveAnnotationTo(AnnotationCoordinates coordinates, double horizontalOffset, double verticalOffset, IAnnotationCanvas annotationCanvas);
}
