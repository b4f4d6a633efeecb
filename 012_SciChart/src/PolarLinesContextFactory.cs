/*
 * Wraps the polar lines factory that SeriesDrawingHelpersFactory builds once from the render
 * context, transformation strategy, x offset and straight-segment flag.
 */
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.RenderableSeries;

internal class PolarLinesContextFactory : IPathContextFactory
{
    private readonly IPathContextFactory linesFactory;
    public PolarLinesContextFactory(IRenderContext2D renderContext, ITransformationStrategy transformationStrategy, double xOffset, bool drawStraightSegments = false)
    {
        linesFactory = SeriesDrawingHelpersFactory.NewPolarLinesFactory(renderContext, transformationStrategy, xOffset, drawStraightSegments);
    }
    public IPathDrawingContext Begin(IPathColor pen, double x, double y)
    {
        // Every Begin is forwarded unchanged, so each path comes from that single wrapped factory.
        return linesFactory.Begin(pen, x, y);
    }
}
