/*
 * Draws point markers for a polar viewport by passing each requested marker position through a
 * clipping and transforming layer before it reaches the real marker. ViewportPathContextFactory
 * builds a clip size from the viewport and wraps a PointMarkerPathContext in a
 * TransformingPathContextFactory. Each Begin call creates a TransformedPathDrawingContext, which
 * drops points outside the clip size, shifts the rest by the tolerance, and reverse-transforms
 * them to screen space. The first kept point opens the underlying context, and End closes it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Drawing.Common;
using SciChart.Drawing.Utility;

internal partial class PointMarkerPathContext : IPointMarkerPathContextFactory, IPointMarkerPathDrawingContext, IDisposable
{
    private readonly IRenderContext2D _context;
    private readonly IPointMarker _underlyingMarker;

    private Color _currentFactoryStrokeColor;
    private Color _currentFactoryFillColor;

    public PointMarkerPathContext(IRenderContext2D context, IPointMarker underlyingMarker)
    {
        _context = context;
        _underlyingMarker = underlyingMarker;
    }

    public IPointMarkerPathDrawingContext MoveTo(double x, double y, int index)
    {
        // Forwards the point to the wrapped marker together with the render context, then returns
        // this object so calls can be chained.
        _underlyingMarker.MoveTo(_context, x, y, index);
        return this;
    }

    public void End()
    {
        // Dispose routes here, so a using block around the context always ends the marker batch.
        _underlyingMarker.EndBatch(_context);
    }

    void IDisposable.Dispose()
    {
        End();
    }
}

/// <summary>
/// Implements the <see cref="IPointMarkerPathContextFactory"/> to create a wrapper around the underlying <see cref="IPointMarker"/> instance, including clipping
/// </summary>
internal class ViewportPathContextFactory : IPointMarkerPathContextFactory
{
    private readonly TransformingPathContextFactory _markerPathContextManager;

    public ViewportPathContextFactory(
        IRenderContext2D context, ITransformationStrategy renderTransformation, IPointMarker underlyingMarker, double tolerance)
    {
        // The clip width is 360 and the clip height is the radius that PolarGeometry.GetRadius
        // derives from the viewport size.
        var clipSize = new Size(360d, PolarGeometry.GetRadius(context.ViewportSize));
        _markerPathContextManager = new TransformingPathContextFactory(new PointMarkerPathContext(context, underlyingMarker),
            renderTransformation, clipSize, tolerance);
    }

    public IPointMarkerPathDrawingContext Begin(IPathColor color, double startX, double startY, int index)
    {
        return _markerPathContextManager.Begin(color, startX, startY, index);
    }
}

internal class TransformingPathContextFactory : IPointMarkerPathContextFactory
{
    private readonly IPointMarkerPathContextFactory _underlyingFactory;
    private readonly ITransformationStrategy _transformationStrategy;
    private readonly Size _clipSize;
    private readonly double _tolerance;

    public TransformingPathContextFactory(IPointMarkerPathContextFactory underlyingFactory, ITransformationStrategy transformationStrategy, Size clipSize, double tolerance)
    {
        _underlyingFactory = underlyingFactory;
        _transformationStrategy = transformationStrategy;
        _clipSize = clipSize;
        _tolerance = tolerance;
    }

    public IPointMarkerPathDrawingContext Begin(IPathColor color, double startX, double startY, int index)
    {
        // A new drawing context is created for each Begin call, so every batch keeps its own clip
        // and open-context state.
        return new TransformedPathDrawingContext(_underlyingFactory, _transformationStrategy, _clipSize, _tolerance).Begin(color, startX, startY, index);
    }
}

internal class TransformedPathDrawingContext : IPointMarkerPathDrawingContext, IDisposable
{
    private readonly IPointMarkerPathContextFactory _underlyingFactory;
    private readonly ITransformationStrategy _transformationStrategy;
    private readonly Size _clipSize;
    private readonly double _tolerance;

    /// <summary>
    /// Stays null until the first point that survives clipping, and End sets it back to null.
    /// </summary>
    private IPointMarkerPathDrawingContext _currentFactory;
    private IPathColor _currentFactoryColor;

    public TransformedPathDrawingContext(IPointMarkerPathContextFactory underlyingFactory, ITransformationStrategy transformationStrategy, Size clipSize, double tolerance)
    {
        _underlyingFactory = underlyingFactory;
        _transformationStrategy = transformationStrategy;
        _clipSize = clipSize;
        _tolerance = tolerance;
    }

    public IPointMarkerPathDrawingContext Begin(IPathColor color, double x, double y, int index)
    {
        // The color is stored first because AppendPoint uses it only when the first kept point
        // opens the underlying context.
        _currentFactoryColor = color;
        AppendPoint(x, y, index);
        return this;
    }

    private void AppendPoint(double x, double y, int index)
    {
        var desiredMarkerLocation = new Point(x, y);
        var isInClippingXBounds = PointUtil.IsInBounds(desiredMarkerLocation, _clipSize);

        // A point that PointUtil.IsInBounds rejects against the clip size is dropped. If every
        // point is dropped, the underlying Begin is never called and End does nothing.
        if (!isInClippingXBounds)
            return;

        // The X value is shifted before the transform, so with x = 100 and a tolerance of 0.5 the
        // point is transformed from 99.5.
        desiredMarkerLocation.X -= _tolerance;

        var screenPoint = _transformationStrategy.ReverseTransform(desiredMarkerLocation);

        // The first kept point opens the underlying context with the stored color, and every later
        // point is added to it with MoveTo.
        if (_currentFactory == null)
            _currentFactory = _underlyingFactory.Begin(_currentFactoryColor, screenPoint.X, screenPoint.Y, index);
        else
            _currentFactory.MoveTo(screenPoint.X, screenPoint.Y, index);
    }

    public IPointMarkerPathDrawingContext MoveTo(double x, double y, int index)
    {
        AppendPoint(x, y, index);
        return this;
    }

    public void End()
    {
        var factory = _currentFactory;
        if (factory != null)
        {
            _currentFactory.End();
        }

        // After a reset, the next MoveTo opens a fresh underlying context using the last color
        // given to Begin.
        _currentFactory = null;
    }

    public void Dispose()
    {
        End();
    }
}
