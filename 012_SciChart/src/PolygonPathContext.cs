/*
 * Draws polygons directly on the render context, acting as both factory and context. Begin opens a
 * polygon with the stored rotation angle, MoveTo forwards points, and End closes it and drops the
 * reference.
 */
using System;
using SciChart.Drawing.Common;

internal class PolygonPathContext : IPathContextFactory, IPathDrawingContext
{
    private readonly IRenderContext2D renderContext;
    private IPathDrawingContext polygonContext;
    private readonly double rotationAngle;
    public PolygonPathContext(IRenderContext2D renderContext, double rotationAngle)
    {
        this.renderContext = renderContext;
        this.rotationAngle = rotationAngle;
    }
    public IPathDrawingContext Begin(IPathColor brush, double startX, double startY)
    {
        // The color must be an IBrush2D, or the cast throws InvalidCastException.
        polygonContext = renderContext.BeginPolygon((IBrush2D)brush, startX, startY, rotationAngle);
        return this;
    }
    public void End()
    {
        polygonContext.End();
        // The reference is cleared so the next Begin starts a fresh polygon.
        polygonContext = null;
    }
    public IPathDrawingContext MoveTo(double x, double y)
    {
        polygonContext.MoveTo(x, y);
        return this;
    }
    void IDisposable.Dispose()
    {
        End();
    }
}
