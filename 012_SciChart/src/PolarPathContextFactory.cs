/*
 * Holds the settings for polar drawing. Each Begin creates a new PolarPathDrawingContext from them
 * and starts it at the given point.
 */
using SciChart.Drawing.Common;
using SciChart.Charting.StrategyManager;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Charting.Visuals.RenderableSeries;

internal class PolarPathContextFactory : IPathContextFactory
{
    private readonly IPathContextFactory factory;
    private readonly ITransformationStrategy transformationStrategy;
    private readonly double xOffset;
    private readonly bool drawStraightSegments;
    public PolarPathContextFactory(IPathContextFactory factory, ITransformationStrategy transformationStrategy, double xOffset, bool drawStraightSegments = false)
    {
        this.factory = factory;
        this.transformationStrategy = transformationStrategy;
        this.xOffset = xOffset;
        this.drawStraightSegments = drawStraightSegments;
    }
    public IPathDrawingContext Begin(IPathColor color, double startX, double startY)
    {
        // Each path gets its own context, so the last point and inner context of one path never
        // leak into another. The returned polar context wraps whatever the stored factory's Begin
        // yields.
        return new PolarPathDrawingContext(factory, transformationStrategy, xOffset, drawStraightSegments).Begin(color, startX, startY);
    }
}
