/*
 * Provides two ways of drawing series shapes and point markers through a common helper interface.
 * DirectDrawingHelper passes boxes, lines, polygons and markers straight to the render context.
 * PolarDrawingHelper instead builds each box, line or polygon as a path from factories made with a
 * transformation strategy and half the stroke thickness. It also reverse-transforms marker points
 * that fall inside a radial viewport size before drawing them. Both helpers skip strokes whose pen
 * has zero thickness or a fully transparent colour.
 */
using System.Linq;
using System.Windows;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Drawing.Common;
using SciChart.Drawing.Utility;

internal class DirectDrawingHelper : ISeriesDrawingHelper
{
    private readonly IRenderContext2D _context;

    public DirectDrawingHelper(IRenderContext2D context)
    {
        _context = context;
    }

    public void DrawBox(Point pt1, Point pt2, IBrush2D pointFill, IPen2D pointPen, double gradientRotationAngle)
    {
        _context.FillRectangle(pointFill, pt1, pt2, gradientRotationAngle);
        // The fill is always drawn, but the outline is skipped when the pen has zero thickness or
        // a fully transparent colour.
        if (pointPen.StrokeThickness > 0 && pointPen.Color.A != 0)
            _context.DrawQuad(pointPen, pt1, pt2);
    }

    public void DrawLine(Point pt1, Point pt2, IPen2D pointPen)
    {
        if (pointPen.StrokeThickness > 0 && pointPen.Color.A != 0)
            _context.DrawLine(pointPen, pt1, pt2);
    }

    public void FillPolygon(IBrush2D fillBrush, Point[] points)
    {
        _context.FillPolygon(fillBrush, points);
    }

    public void DrawPoints(IPointMarker pt, System.Collections.Generic.IEnumerable<Point> points)
    {
        // Points are handed to the marker unchanged, in the coordinates the caller supplied.
        pt.Draw(_context, points);
    }
}

/// <summary>
/// A DrawingHelper which allows rendering polar series.
/// </summary>
internal class PolarDrawingHelper : ISeriesDrawingHelper
{
    private IRenderContext2D _context;
    private readonly ITransformationStrategy _transformationStrategy;
    private readonly IPathContextFactory _penContextFactory;
    private readonly IPathContextFactory _outlineEffectPenContextFactory;
    private readonly Size _viewportSize;

    public PolarDrawingHelper(IRenderContext2D context, ITransformationStrategy transformationStrategy, double strokeThicknessHalf)
    {
        _context = context;
        _transformationStrategy = transformationStrategy;
        // Fills and strokes use separate factories: the polygons factory for DrawBox and
        // FillPolygon fills, and the lines factory for outlines and DrawLine.
        _penContextFactory = SeriesDrawingHelpersFactory.NewPolarPolygonsFactory(context, transformationStrategy, strokeThicknessHalf);
        // Marker points are bounds-checked against this radial size, not the raw viewport size.
        _viewportSize = PolarGeometry.CreateRadialSize(context.ViewportSize);
        _outlineEffectPenContextFactory = SeriesDrawingHelpersFactory.NewPolarLinesFactory(context, transformationStrategy, strokeThicknessHalf, false);
    }

    public void DrawBox(Point leftTop, Point rightBottom, IBrush2D pointFill, IPen2D pointPen,
        double gradientRotationAngle)
    {
        // box with fill
        var pathContext = _penContextFactory.Begin(pointFill, leftTop.X, leftTop.Y);
        try
        {
            pathContext.MoveTo(rightBottom.X, leftTop.Y);

            pathContext.MoveTo(rightBottom.X, rightBottom.Y);

            pathContext.MoveTo(leftTop.X, rightBottom.Y);

            pathContext.MoveTo(leftTop.X, leftTop.Y);
        }
        finally
        {
            // Disposing in finally ends the path even if a MoveTo throws.
            pathContext?.Dispose();
        }

        // box with stroke
        if (pointPen.StrokeThickness > 0 && pointPen.Color.A != 0)
        {
            var outlineEffectEllipsePathContext = _outlineEffectPenContextFactory.Begin(pointPen, leftTop.X, leftTop.Y);
            try
            {
                outlineEffectEllipsePathContext.MoveTo(rightBottom.X, leftTop.Y);

                outlineEffectEllipsePathContext.MoveTo(rightBottom.X, rightBottom.Y);

                outlineEffectEllipsePathContext.MoveTo(leftTop.X, rightBottom.Y);

                outlineEffectEllipsePathContext.MoveTo(leftTop.X, leftTop.Y);
            }
            finally
            {
                outlineEffectEllipsePathContext?.Dispose();
            }
        }
    }

    public void DrawLine(Point pt1, Point pt2, IPen2D pointPen)
    {
        // cannot draw line without thickness or without color
        if (pointPen.StrokeThickness > 0 && pointPen.Color.A != 0)
        {
            // A line is a one-segment path from pt1 to pt2, ended by the dispose in finally.
            var outlineEffectLineContext = _outlineEffectPenContextFactory.Begin(pointPen, pt1.X, pt1.Y);
            try
            {
                outlineEffectLineContext.MoveTo(pt2.X, pt2.Y);
            }
            finally
            {
                outlineEffectLineContext?.Dispose();
            }
        }
    }

    public void FillPolygon(IBrush2D fillBrush, Point[] points)
    {
        // First() throws InvalidOperationException on an empty array, so at least one point is
        // required. The path is not closed back to the first point here, unlike DrawBox.
        var firstPoint = points.First();
        var pathContext = _penContextFactory.Begin(fillBrush, firstPoint.X, firstPoint.Y);
        try
        {
            for (int i = 1; i < points.Length; ++i)
            {
                var point = points[i];
                pathContext.MoveTo(point.X, point.Y);
            }
        }
        finally
        {
            pathContext?.Dispose();
        }
    }

    public void DrawPoints(IPointMarker pt, System.Collections.Generic.IEnumerable<Point> points)
    {
        // The query is lazy. Points are filtered against the radial size and reverse-transformed
        // only as pt.Draw enumerates them, and out-of-bounds points are dropped before the
        // transform.
        var transformedPoints = points
            .Where(p => PointUtil.IsInBounds(p, _viewportSize))
            .Select(p => _transformationStrategy.ReverseTransform(p));

        pt.Draw(_context, transformedPoints);
    }
}
