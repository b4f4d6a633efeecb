/*
 * Maps points between screen space and chart space for a fixed viewport size. The Cartesian
 * strategy returns points unchanged. The polar strategy delegates to a CircularGeometry built from
 * the viewport width and height. ViewportSize can only be set in the constructor, so a resize
 * needs a new strategy instance.
 */
using System.Windows;
using SciChart.Charting.StrategyManager;

internal abstract class TransformationStrategy : ITransformationStrategy
{
    protected TransformationStrategy(Size viewportSize)
    {
        ViewportSize = viewportSize;
    }

    public Size ViewportSize { get; private set; }

    public abstract Point Transform(Point point);
    public abstract Point ReverseTransform(Point point);
}

internal class CartesianTransformationStrategy : TransformationStrategy
{
    public CartesianTransformationStrategy(Size newSize) : base(newSize)
    {
    }

    public override Point Transform(Point point)
    {
        // Identity in both directions, so Cartesian points pass through unchanged.
        return point;
    }

    public override Point ReverseTransform(Point point)
    {
        return point;
    }
}

internal class PolarTransformationStrategy : TransformationStrategy
{
    private readonly CircularGeometry _geometryTransform;

    public PolarTransformationStrategy(Size newSize)
        : base(newSize)
    {
        // The geometry is built once from the constructor size and is never rebuilt.
        _geometryTransform = new CircularGeometry(newSize.Width, newSize.Height);
    }

    public override Point Transform(Point point)
    {
        return _geometryTransform.ToPolar(point.X, point.Y);
    }

    public override Point ReverseTransform(Point point)
    {
        return _geometryTransform.PointAtAngle(point.X, point.Y);
    }
}
