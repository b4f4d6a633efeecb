/*
 * Wraps the polar polygons factory built once by SeriesDrawingHelpersFactory from the render
 * context, transformation strategy and x offset.
 */
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.RenderableSeries;

internal class PolarPolygonContextFactory : IPathContextFactory
{
    private readonly IPathContextFactory polygonsFactory;
    public PolarPolygonContextFactory(IRenderContext2D renderContext, ITransformationStrategy transformationStrategy, double xOffset)
    {
        polygonsFactory = SeriesDrawingHelpersFactory.NewPolarPolygonsFactory(renderContext, transformationStrategy, xOffset);
    }
    public IPathDrawingContext Begin(IPathColor color, double startX, double startY)
    {
        // Begin is forwarded unchanged, so every polygon comes from that one wrapped factory.
        return polygonsFactory.Begin(color, startX, startY);
    }
}
