/*
 * Maps a path into polar coordinates before handing it to an inner context from the wrapped
 * factory. Each point is first shifted left by xOffset on X and then reverse-transformed by the
 * strategy. Unless straight segments are requested, MoveTo inserts evenly spaced helper points
 * between the previous point and the new one, so the drawn segment follows the curve. The number
 * of helper points grows with the estimated arc length. lastPoint keeps the previous point in
 * untransformed coordinates, and Begin must run before MoveTo.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.StrategyManager;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Drawing.Common;
using SciChart.Charting.Visuals.RenderableSeries;

internal class PolarPathDrawingContext : IPathDrawingContext
{
    /// <summary>
    /// Arc length covered by each helper point. A longer tolerance yields fewer points.
    /// </summary>
    private const double TOLERANCE = 4.0;
    private IPathDrawingContext innerContext;
    private readonly IPathContextFactory factory;
    private readonly ITransformationStrategy transformationStrategy;
    private Point lastPoint;
    private double xOffset;
    private readonly bool drawStraightSegments;
    public PolarPathDrawingContext(IPathContextFactory factory, ITransformationStrategy transformationStrategy, double xOffset, bool drawStraightSegments = false)
    {
        this.factory = factory;
        this.transformationStrategy = transformationStrategy;
        this.xOffset = xOffset;
        this.drawStraightSegments = drawStraightSegments;
    }
    public IPathDrawingContext Begin(IPathColor color, double x, double y)
    {
        lastPoint = new Point(x, y);
        Point point = GetPointWithPolarOffsetApplied(lastPoint);
        innerContext = factory.Begin(color, point.X, point.Y);
        return this;
    }
    private Point GetPointWithPolarOffsetApplied(Point point)
    {
        // The offset is removed before the transform, so the strategy sees X values relative to
        // the offset.
        Point newPoint = new Point(point.X - xOffset, point.Y);
        return transformationStrategy.ReverseTransform(newPoint);
    }
    public IPathDrawingContext MoveTo(double x, double y)
    {
        var xoffset = x;
        var yoffset = y;
        Point point = new Point(xoffset, yoffset);
        if (drawStraightSegments)
        {
            MoveToUsingHelperMoveTo(point);
            lastPoint = point;
        }
        else
        {
            // In curved mode the helper points come first and the target point is added last.
            DrawLineSegment(point);
        }
        return this;
    }
    private static IEnumerable<Point> GetValuesInBetweenStartEnd(Point pointOne, Point pointTwo)
    {
        var points = GetHelperPoints(pointOne, pointTwo);
        var xDiff = pointTwo.X - pointOne.X;
        var yDiff = pointTwo.Y - pointOne.Y;
        // The step is fixed from the original difference even though pointOne moves. With 3 helper
        // points from x=0 to x=8, the loop yields 2, 4 and 6, and DrawLineSegment then adds 8
        // itself.
        for (var i = 0; i < points; i++)
        {
            var x = pointOne.X + xDiff / (points + 1);
            var y = pointOne.Y + yDiff / (points + 1);
            pointOne = new Point(x, y);
            yield return pointOne;
        }
    }
    private static int GetHelperPoints(Point p1, Point p2)
    {
        var xdist = Math.Abs(p1.X - p2.X);
        var avgY = (Math.Abs(p1.Y) + Math.Abs(p2.Y)) / 2;
        // The X difference is used as degrees and the average absolute Y as radius. For (0,100) to
        // (90,100) the arc is π·100·0.5≈157.08, and dividing by 4 gives 39 helper points.
        var arc = Math.PI * avgY * (xdist / 180.0);
        // Casting truncates, so an arc shorter than the tolerance gives no helper points and a
        // straight step.
        return (int)(arc / TOLERANCE);
    }

    private void MoveToUsingHelperMoveTo(Point p)
    {
        Point point = GetPointWithPolarOffsetApplied(p);
        innerContext.MoveTo(point.X, point.Y);
    }
    public void End()
    {
        if (innerContext == null)
        {
            // With no inner context there is nothing to end, so a second End or a Dispose after
            // End does nothing.
            return;
        }
        innerContext.End();
        innerContext = null;
    }
    public void Dispose()
    {
        End();
    }
    private void DrawLineSegment(Point p)
    {
        DrawPointsInBetween(lastPoint, p);
        MoveToUsingHelperMoveTo(p);
        lastPoint = p;
    }
    private void DrawPointsInBetween(Point start, Point end)
    {
        var valuesInBetween = GetValuesInBetweenStartEnd(start, end);

        foreach (var value in valuesInBetween)
        {
            MoveToUsingHelperMoveTo(value);
        }
    }
}
