/*
 * Clips polylines to a viewport before passing them to another path factory.
 * ClippedPathContextFactory hands out a new ClippedPathDrawingContext for each Begin. That context
 * remembers the previous point, and on every MoveTo it tests whether the new point is in bounds
 * and clips the segment with Cohen-Sutherland to decide whether to start, extend or end a path
 * from the wrapped factory. A polyline that leaves and re-enters the viewport therefore becomes
 * several separate inner paths. LinePathContextFactory is a plain factory that begins lines on a
 * render context.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using SciChart.Drawing.Common;

internal class ClippedPathContextFactory : IPathContextFactory
{
    private readonly IPathContextFactory _pathContextFactory;
    private readonly Size _viewportSize;

    public ClippedPathContextFactory(IPathContextFactory pathContextFactory, Size viewportSize)
    {
        _pathContextFactory = pathContextFactory;
        _viewportSize = viewportSize;
    }

    public IPathDrawingContext Begin(IPathColor color, double startX, double startY)
    {
        // A new clipping context per Begin gives each path its own previous point and inner path,
        // so paths begun from this factory share no state.
        var pathContext = new ClippedPathDrawingContext(_pathContextFactory, _viewportSize);
        return pathContext.Begin(color, startX, startY);
    }
}

internal partial class ClippedPathDrawingContext : IPathDrawingContext
{
    private IPathColor _color;
    private readonly IPathContextFactory _pathContextFactory;
    private readonly Rect _viewportRect;
    private double _startX;
    private double _startY;
    private IPathDrawingContext _drawingContext;
    private bool _hasEnded;
    private Size _viewportSize;

    public ClippedPathDrawingContext(IPathContextFactory pathContextFactory, Size viewportSize)
    {
        _pathContextFactory = pathContextFactory;
        _viewportSize = viewportSize;
        // A Rect built from a size has its origin at 0,0, so the clip area spans 0..Width by
        // 0..Height, which matches IsInBounds.
        _viewportRect = new Rect(viewportSize);
    }

    public IPathDrawingContext Begin(IPathColor color, double x, double y)
    {
        _color = color;
        _startX = x;
        _startY = y;
        // Begin draws nothing. The inner path is only started by MoveTo once a segment reaches the
        // viewport, so a path that stays outside never begins one.
        _drawingContext = null;

        return this;
    }

    public IPathDrawingContext MoveTo(double x, double y)
    {
        var isInBounds = IsInBounds(x, y, _viewportSize);

        if (_drawingContext != null)
        {
            if (isInBounds)
            {
                _drawingContext.MoveTo(x, y);
            }
            else
            {
                // Copies are clipped because the clip call rewrites its ref arguments, while
                // _startX and _startY must keep the raw previous point.
                var startX = _startX;
                var startY = _startY;
                var endX = x;
                var endY = y;
                WriteableBitmapExtensions.CohenSutherlandLineClip(_viewportRect, ref startX, ref startY, ref endX, ref endY);
                _drawingContext.MoveTo(endX, endY);
                // Leaving the viewport ends the inner path at the border crossing. A later point
                // back inside starts a new path rather than drawing a line across the outside
                // region.
                End();
            }
        }
        else
        {
            var startX = _startX;
            var startY = _startY;
            var endX = x;
            var endY = y;

            // Coming back inside, the segment from the outside previous point is clipped, so the
            // new path starts at the border and not at the off-screen point.
            if (isInBounds)
            {
                WriteableBitmapExtensions.CohenSutherlandLineClip(_viewportRect, ref startX, ref startY, ref endX, ref endY);
                _drawingContext = _pathContextFactory.Begin(_color, startX, startY);
                _drawingContext.MoveTo(endX, endY);
            }
            else
            {
                // Both ends are outside, yet the segment may still cross the viewport. When the
                // call returns true, the crossing piece is drawn as its own short path and ended
                // at once.
                var isLineCut = WriteableBitmapExtensions.CohenSutherlandLineClip(_viewportRect, ref startX, ref startY, ref endX, ref endY);
                if (isLineCut)
                {
                    _drawingContext = _pathContextFactory.Begin(_color, startX, startY);
                    _drawingContext.MoveTo(endX, endY);
                    End();
                }
            }
        }

        // The unclipped point is kept so the next segment is clipped from the true position.
        _startX = x;
        _startY = y;

        return this;
    }

    /// <summary>
    /// The range is half-open: with a 100 by 50 viewport, (99, 49) is inside but (100, 0) and (-1,
    /// 0) are not.
    /// </summary>
    private static bool IsInBounds(double x, double y, Size viewportSize)
    {
        if (x >= 0)
        {
            if (y >= 0)
            {
                if (x < viewportSize.Width)
                {
                    if (y < viewportSize.Height)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    public void End()
    {
        if (_drawingContext != null)
        {
            _drawingContext.Dispose();
            // Clearing the reference makes repeated End or Dispose calls do nothing.
            _drawingContext = null;
        }
    }

    public void Dispose()
    {
        End();
    }
}

internal class LinePathContextFactory : IPathContextFactory
{
    private readonly IRenderContext2D _context;

    public LinePathContextFactory(IRenderContext2D context)
    {
        _context = context;
    }

    public IPathDrawingContext Begin(IPathColor pen, double startX, double startY)
    {
        // The colour is cast to a pen, so this factory must be given IPen2D colours.
        return _context.BeginLine((IPen2D) pen, startX, startY);
    }
}
