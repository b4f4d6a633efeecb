/*
 * Base class for path contexts that record points and draw them all at once. Begin stores the
 * first point and the color, and MoveTo appends further points. End passes the list and size to
 * PointUtil.uez and draws the result through PathGeometryHelper with the stored factory and color.
 * Subclasses can append points before calling base End, and Dispose simply calls End.
 */
using System.Collections.Generic;
using System.Windows;
using SciChart.Drawing.Common;
using SciChart.Drawing.Utility;

internal abstract class PathDrawingContextBase : IPathDrawingContext
{
    private readonly List<Point> points;
    private IPathColor pathColor;
    private readonly IPathContextFactory factory;
    private readonly Size size;
    protected PathDrawingContextBase(IPathContextFactory factory, Size size)
    {
        points = new List<Point>();
        this.factory = factory;
        this.size = size;
    }
    protected List<Point> Points
    {
        get { return points; }
    }
    protected Size Size
    {
        get { return size; }
    }
    protected IPathContextFactory Factory
    {
        get { return factory; }
    }
    protected IPathColor Color
    {
        get { return pathColor; }
    }
    public IPathDrawingContext Begin(IPathColor color, double x, double y)
    {
        points.Add(new Point(x, y));
        pathColor = color;
        return this;
    }
    public IPathDrawingContext MoveTo(double x, double y)
    {
        points.Add(new Point(x, y));
        return this;
    }
    public virtual void End()
    {
        // With no recorded points, End draws nothing.
        if (points.Count > 0)
        {
            var newPoints = PointUtil.uez(points, size, 0, 0);
            PathGeometryHelper.DrawPointsPath(newPoints, factory, pathColor);
        }
    }
    public void Dispose()
    {
        End();
    }
}
