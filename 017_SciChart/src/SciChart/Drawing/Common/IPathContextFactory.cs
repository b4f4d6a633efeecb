/*
 * Starts an IPathDrawingContext from a color and a start point.
 */
namespace SciChart.Drawing.Common
{
    public interface IPathContextFactory
    {
        IPathDrawingContext Begin(IPathColor color, double startX, double startY);
    }
}
