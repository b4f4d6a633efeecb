using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using SciChart.Charting;
using SciChart.Charting.ChartModifiers;
using SciChart.Core.Extensions;
using SciChart.Drawing.Utility;

/// <summary>
/// Builds a crosshair line that spans the whole modifier surface through one point, in surface
/// pixel coordinates.
/// </summary>
internal class CrosshairLineBuilder : LineBuilderBase
{
    private readonly IChartModifier _modifier;

    public CrosshairLineBuilder(IChartModifier modifier)
    {
        _modifier = modifier;
    }

    public Line CreateLine(Point point, bool isHorizontal)
    {
        Line line = null;
        // If the coordinate needed for the chosen orientation is not defined, no line is built and
        // null is returned, so callers must check for null.
        if ((point.Y.IsDefined() && isHorizontal) || (point.X.IsDefined() && !isHorizontal))
        {
            line = new Line();
            if (isHorizontal)
            {
                // A horizontal line runs from x 0 to the surface width at the point's Y; for
                // example, point (40, 25) on a 300-wide surface gives (0, 25) to (300, 25).
                line.X1 = 0;
                line.X2 = _modifier.ModifierSurface.ActualWidth;
                line.Y1 = point.Y;
                line.Y2 = point.Y;
            }
            else
            {
                line.X1 = point.X;
                line.X2 = point.X;
                line.Y1 = 0;
                line.Y2 = _modifier.ModifierSurface.ActualHeight;
            }
        }
        return line;
    }
}

internal class SelectionShapeBuilder : ShapeBuilderBase
{
    private readonly IChartModifier _modifier;
    /// <summary>
    /// Each CreateShape call replaces this field, so SnapToDirection only moves the most recently
    /// created rectangle.
    /// </summary>
    private Shape _selectionRect;

    public SelectionShapeBuilder(IChartModifier modifier)
    {
        _modifier = modifier;
    }

    public double GetDistance(Point p1, Point p2)
    {
        return PointUtil.Distance(p1, p2);
    }

    public Shape CreateShape(Brush stroke, Brush fill, DoubleCollection strokeDashArray)
    {
        _selectionRect = new Rectangle{Fill = fill, Stroke = stroke, StrokeDashArray = strokeDashArray};
        return _selectionRect;
    }

    /// <summary>
    /// Stretches the drag rectangle across the whole surface on the axis opposite the chosen
    /// direction, clips the current point to the surface, then positions the stored rectangle;
    /// returns the clipped current point. CreateShape must have been called first, or the
    /// rectangle calls fail on null.
    /// </summary>
    public Point SnapToDirection(XyDirection xyDirection, ref Point start, ref Point current)
    {
        if (xyDirection == XyDirection.XDirection)
        {
            // In X-direction mode the side that is not the X axis is stretched to the full
            // surface. For example, with a horizontal X axis on a 300x200 surface, start (50, 80)
            // and current (120, 150) become (50, 0) and (120, 200).
            if (!_modifier.XAxis.IsHorizontalAxis)
            {
                start.X = 0;
                current.X = _modifier.ModifierSurface.ActualWidth;
            }
            else
            {
                start.Y = 0;
                current.Y = _modifier.ModifierSurface.ActualHeight;
            }
        }

        // This mirrors the X branch: the side that is not the Y axis is stretched, which is the X
        // extent when the X axis is horizontal.
        if (xyDirection == XyDirection.YDirection)
        {
            if (_modifier.XAxis.IsHorizontalAxis)
            {
                start.X = 0;
                current.X = _modifier.ModifierSurface.ActualWidth;
            }
            else
            {
                start.Y = 0;
                current.Y = _modifier.ModifierSurface.ActualHeight;
            }
        }

        var rect = new Rect(0, 0, _modifier.ModifierSurface.ActualWidth, _modifier.ModifierSurface.ActualHeight);

        // Only the current point is clipped; start keeps its value.
        current = rect.ClipToBounds(current);

        // WPF's Rect built from two points orders the corners, so dragging left or up still gives
        // a positive width and height.
        var viewRect = new Rect(start, current);

        Canvas.SetLeft(_selectionRect, viewRect.X);
        Canvas.SetTop(_selectionRect, viewRect.Y);
        _selectionRect.Width = viewRect.Width;
        _selectionRect.Height = viewRect.Height;

        return current;
    }

    public void ApplyDirection(XyDirection xyDirection, ref Point start, ref Point current)
    {
        // The return value is dropped, but the clipped point still reaches the caller through the
        // ref argument current.
        SnapToDirection(xyDirection, ref start, ref current);
    }
}
