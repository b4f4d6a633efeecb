/*
 * Picks the drawing helpers and path factories for one render pass, depending on whether the X
 * coordinate calculator is polar. On a polar chart, line and polygon factories are wrapped in a
 * PolarPathContextFactory that uses the pass's transformation strategy with an x offset of 0.
 * Otherwise the render context is drawn to directly, and lines are clipped to the viewport size.
 * The pen and palette helpers both build on GetLinesPathFactory, and mountain areas add a zero
 * line around the polygon factory.
 */
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Drawing.Common;

/// <summary>
/// Makes the drawing helpers and path factories of the managed drawing path for a render pass:
/// on a polar chart the paths go round the centre, otherwise they are drawn as they are, lines
/// cut at the viewport.
/// </summary>
internal static class SeriesDrawingHelpersFactory
{
    public static ISeriesDrawingHelper GetSeriesDrawingHelper(IRenderContext2D renderContext, IRenderPassData renderPassData)
    {
        // The polar helper needs the transformation strategy to map data to angle and radius,
        // while the direct helper needs only the render context.
        return IsPolar(renderPassData)
            ? (ISeriesDrawingHelper)new PolarDrawingHelper(renderContext, renderPassData.TransformationStrategy, 0d)
            : new DirectDrawingHelper(renderContext);
    }

    public static IPathContextFactory GetLinesPathFactory(IRenderContext2D renderContext, IRenderPassData renderPassData, IRenderableSeries renderableSeries)
    {
        return IsPolar(renderPassData)
            ? NewPolarLinesFactory(renderContext, renderPassData.TransformationStrategy, 0d, false)
            : new ClippedPathContextFactory(new LinePathContextFactory(renderContext), renderContext.ViewportSize);
    }

    /// <summary>
    /// Polygons under a line down to the zero line at <paramref name="zeroCoord"/>, filled with
    /// their gradients turned by <paramref name="gradientRotationAngle"/>.
    /// </summary>
    public static IPathContextFactory GetMountainAreaPathFactory(IRenderContext2D renderContext, IRenderPassData renderPassData, float zeroCoord, double gradientRotationAngle)
    {
        // The polygon factory, polar or flat, is wrapped with the chart orientation, the zero
        // coordinate and the viewport size, which the wrapper uses to close each area down to the
        // zero line.
        return new LazyPathContextFactory(GetPolygonsFactory(renderContext, renderPassData, gradientRotationAngle), renderPassData.IsVerticalChart, zeroCoord, renderContext.ViewportSize);
    }

    /// <summary>
    /// Polygons whose whole outline is given, as the area of a stacked mountain is.
    /// </summary>
    public static IPathContextFactory GetStackedMountainAreaPathFactory(IRenderContext2D renderContext, IRenderPassData renderPassData, double gradientRotationAngle)
    {
        // Stacked areas get the bare polygon factory with no zero-line wrapper.
        return GetPolygonsFactory(renderContext, renderPassData, gradientRotationAngle);
    }

    public static SeriesDrawingHelper GetPenDrawingHelper(IRenderContext2D renderContext, IRenderPassData renderPassData, IPen2D pen, IRenderableSeries renderableSeries)
    {
        // Because the factory comes from GetLinesPathFactory, pen lines follow the same polar or
        // clipped choice as plain lines.
        return new PolylineWriter(GetLinesPathFactory(renderContext, renderPassData, renderableSeries), pen);
    }

    public static SeriesDrawingHelper GetPaletteDrawingHelper(IRenderContext2D renderContext, IRenderPassData renderPassData, RenderObjectCache penCache, StrokeColorApplier colorApplier, IRenderableSeries renderableSeries)
    {
        return new ColorRunPathRenderer(GetLinesPathFactory(renderContext, renderPassData, renderableSeries), penCache, colorApplier);
    }

    public static IPointMarkerPathContextFactory GetPointMarkerPathFactory(IRenderContext2D renderContext, IRenderPassData renderPassData, IPointMarker pointMarker)
    {
        // Point markers are not clipped here; the polar case uses a viewport factory with an x
        // offset of 0.
        return IsPolar(renderPassData)
            ? (IPointMarkerPathContextFactory)new ViewportPathContextFactory(renderContext, renderPassData.TransformationStrategy, pointMarker, 0d)
            : new PointMarkerPathContext(renderContext, pointMarker);
    }

    public static IPathContextFactory NewPolarLinesFactory(IRenderContext2D renderContext, ITransformationStrategy transformationStrategy, double xOffset, bool drawStraightSegments)
    {
        // Lines and polygons differ only in the base factory the polar wrapper is given.
        return new PolarPathContextFactory(new LinePathContextFactory(renderContext), transformationStrategy, xOffset, drawStraightSegments);
    }

    public static IPathContextFactory NewPolarPolygonsFactory(IRenderContext2D renderContext, ITransformationStrategy transformationStrategy, double xOffset)
    {
        return new PolarPathContextFactory(new PathContextFactory(renderContext), transformationStrategy, xOffset);
    }

    private static IPathContextFactory GetPolygonsFactory(IRenderContext2D renderContext, IRenderPassData renderPassData, double gradientRotationAngle)
    {
        // Only the flat polygon factory receives gradientRotationAngle; the polar branch does not
        // pass it on.
        return IsPolar(renderPassData)
            ? NewPolarPolygonsFactory(renderContext, renderPassData.TransformationStrategy, 0d)
            : new PathContextFactory(renderContext, gradientRotationAngle);
    }

    private static bool IsPolar(IRenderPassData renderPassData)
    {
        // Null render pass data or a null X coordinate calculator counts as non-polar, so the
        // direct helpers are chosen.
        return renderPassData?.XCoordinateCalculator != null && renderPassData.XCoordinateCalculator.IsPolarAxisCalculator;
    }
}
