/*
 * A trading annotation whose base points can be moved by index using double coordinates.
 */
namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    public interface IPolygonAnnotation : ITradingAnnotation
    {
        void UpdateBasePoint(int index, double xCoord, double yCoord);
    }
}
