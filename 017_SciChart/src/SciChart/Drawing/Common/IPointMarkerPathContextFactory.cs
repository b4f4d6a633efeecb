/*
 * Like IPathContextFactory, except that Begin also takes a point index.
 */
namespace SciChart.Drawing.Common
{
    public interface IPointMarkerPathContextFactory
    {
        IPointMarkerPathDrawingContext Begin(IPathColor color, double startX, double startY, int index);
    }
}
