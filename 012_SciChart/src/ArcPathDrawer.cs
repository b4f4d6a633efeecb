/*
 * Draws a ring-shaped band for a polar chart as a WPF Path, between two radii and either around
 * the full circle or between two angles. The constructor resolves the strategy manager, and
 * CreateShape builds the Path around one fixed figure of four arcs and two lines. SnapToDirection
 * takes the two dragged points into the strategy's transformed space, where X acts as an angle and
 * Y as a radius, picks the band's bounds there, and maps the corner points back to screen space
 * into those segments. ApplyDirection then pins the Path to the canvas origin, because the
 * geometry already carries absolute coordinates.
 */
using System;
using System.Linq;
using SciChart.Charting;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.StrategyManager;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using SciChart.Drawing.Utility;

internal class ArcPathDrawer : ShapeBuilderBase
{
    /// <summary>
    /// Resolved once from the parent modifier's services; each SnapToDirection call asks it for the
    /// current transformation strategy.
    /// </summary>
    private readonly IStrategyManager _strategyManager;

    /// <summary>
    /// These stay null until CreateShape runs; SnapToDirection writes into them on every call.
    /// </summary>
    Path _path;
    PathFigure _figure;
    ArcSegment _arcSegment1;
    ArcSegment _arcSegment2;
    ArcSegment _arcSegment3;
    ArcSegment _arcSegment4;
    System.Windows.Media.LineSegment _lineSegment1;
    System.Windows.Media.LineSegment _lineSegment2;

    /// <summary>
    /// Defaults to 0 until SetRadius is called; it is passed to PolarGeometry.OffsetAngle when the
    /// two angles are worked out.
    /// </summary>
    private double _radius;

    public ArcPathDrawer(IChartModifier parentModifier)
    {
        _strategyManager = parentModifier.Services.GetService<IStrategyManager>();
    }

    public void SetRadius(double radius)
    {
        _radius = radius;
    }

    public double GetDistance(Point point1, Point point2)
    {
        return PointUtil.Distance(point1, point2);
    }

    public System.Windows.Shapes.Shape CreateShape(Brush stroke, Brush fill, DoubleCollection strokeDashArray)
    {
        PathGeometry geometry = new PathGeometry();

        _path = new Path() { Fill = fill, Stroke = stroke, StrokeDashArray = strokeDashArray, HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top, Data = geometry };

        // The segment order is fixed, and SnapToDirection fills segments by field, so
        // CreateShape must run before it.
        _figure = new PathFigure();
        {
            _arcSegment1 = new ArcSegment();
            _figure.Segments.Add(_arcSegment1);

            _arcSegment2 = new ArcSegment();
            _figure.Segments.Add(_arcSegment2);

            _lineSegment1 = new System.Windows.Media.LineSegment();
            _figure.Segments.Add(_lineSegment1);

            _arcSegment3 = new ArcSegment();
            _figure.Segments.Add(_arcSegment3);

            _arcSegment4 = new ArcSegment();
            _figure.Segments.Add(_arcSegment4);

            _lineSegment2 = new System.Windows.Media.LineSegment();
            _figure.Segments.Add(_lineSegment2);
        }

        geometry.Figures.Add(_figure);

        return _path;
    }

    public Point SnapToDirection(XyDirection dir, ref Point point1, ref Point point2)
    {
        var transformationStrategy = _strategyManager.GetTransformationStrategy();

        Point strategyPoint1 = transformationStrategy.Transform(point1);
        Point strategyPoint2 = transformationStrategy.Transform(point2);

        // Calculate the inner and outer radius
        double strategyY1 = 0;
        // Before clamping, the band reaches from the centre (0) out to the viewport's polar
        // radius. In X direction it keeps this full radial depth.
        double strategyY2 = PolarGeometry.GetRadius(transformationStrategy.ViewportSize);

        // The radial range is clamped to the viewport. For example, point radii of 30 and 80 with
        // a viewport radius of 60 give an inner radius of 30 and an outer radius of 60.
        if (dir == XyDirection.YDirection || dir == XyDirection.XYDirection)
        {
            strategyY1 = Math.Max(strategyY1, Math.Min(strategyPoint1.Y, strategyPoint2.Y));
            strategyY2 = Math.Min(strategyY2, Math.Max(strategyPoint1.Y, strategyPoint2.Y));
        }

        Point startPoint;
        Point innerMiddlePoint;
        Point innerEndPoint;
        Point outerStartPoint;
        Point outerMiddlePoint;
        Point outerEndPoint;

        // A WPF ArcSegment whose end point equals its start point draws nothing. The full circle
        // is therefore split into two half arcs that meet at 180.
        if (dir == XyDirection.YDirection)
        {
            // Full circle band
            startPoint = transformationStrategy.ReverseTransform(new Point(0, strategyY1));
            innerMiddlePoint = transformationStrategy.ReverseTransform(new Point(180, strategyY1));
            innerEndPoint = transformationStrategy.ReverseTransform(new Point(360, strategyY1));
            outerStartPoint = transformationStrategy.ReverseTransform(new Point(0, strategyY2));
            outerMiddlePoint = transformationStrategy.ReverseTransform(new Point(180, strategyY2));
            outerEndPoint = transformationStrategy.ReverseTransform(new Point(360, strategyY2));
        }
        else
        {
            // Here the band runs from point1's angle to point2's angle. The middle points equal
            // the end points, so the second arc of each pair has zero length.
            startPoint = transformationStrategy.ReverseTransform(new Point(strategyPoint1.X, strategyY1));
            innerEndPoint = transformationStrategy.ReverseTransform(new Point(strategyPoint2.X, strategyY1));
            innerMiddlePoint = innerEndPoint;
            outerStartPoint = transformationStrategy.ReverseTransform(new Point(strategyPoint1.X, strategyY2));
            outerEndPoint = transformationStrategy.ReverseTransform(new Point(strategyPoint2.X, strategyY2));
            outerMiddlePoint = outerEndPoint;
        }

        double angle1 = PolarGeometry.OffsetAngle(strategyPoint1, _radius, true).X;
        double angle2 = PolarGeometry.OffsetAngle(strategyPoint2, _radius, true).X;
        double sweepAngle = Math.Abs(angle1 - angle2);
        // For example, angles of 10 and 250 give a sweep of 240, so a large arc is used.
        bool isLargeArc = sweepAngle > 180;

        SweepDirection innerSweep = angle2 > angle1 ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;
        // The outer arc is drawn in the opposite direction because the path goes out along the
        // inner edge and comes back along the outer edge toward the start.
        SweepDirection outerSweep = angle2 > angle1 ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;

        _figure.StartPoint = startPoint;

        // The arc radii are the transformed Y values used directly as sizes.
        _arcSegment1.Size = new Size(strategyY1, strategyY1);
        _arcSegment1.Point = innerMiddlePoint;
        _arcSegment1.IsLargeArc = isLargeArc;
        _arcSegment1.SweepDirection = innerSweep;

        _arcSegment2.Size = new Size(strategyY1, strategyY1);
        _arcSegment2.Point = innerEndPoint;
        _arcSegment2.IsLargeArc = isLargeArc;
        _arcSegment2.SweepDirection = innerSweep;

        // This line joins the end of the inner arc radially to the end of the outer arc.
        _lineSegment1.Point = outerEndPoint;

        _arcSegment3.Size = new Size(strategyY2, strategyY2);
        _arcSegment3.Point = outerMiddlePoint;
        _arcSegment3.IsLargeArc = isLargeArc;
        _arcSegment3.SweepDirection = outerSweep;

        _arcSegment4.Size = new Size(strategyY2, strategyY2);
        _arcSegment4.Point = outerStartPoint;
        _arcSegment4.IsLargeArc = isLargeArc;
        _arcSegment4.SweepDirection = outerSweep;

        // This line goes back from the outer start to the inner start, which closes the band.
        _lineSegment2.Point = startPoint;

        // Neither point1 nor point2 is changed, so the caller gets point2 back as it was given.
        return point2;
    }

    /// <summary>
    /// The direction and the points are not used here. The Path is only placed at 0,0 so that its
    /// absolute geometry lines up with the canvas.
    /// </summary>
    public void ApplyDirection(XyDirection dir, ref Point point1, ref Point point2)
    {
        // Update canvas position
        Canvas.SetLeft(_path, 0);
        Canvas.SetTop(_path, 0);
    }
}
