/*
 * Describes a read-only point with X and Y coordinates and an integer index.
 */
namespace SciChart.Data.Model
{
    public interface IPoint
    {
        double X { get; }
        double Y { get; }

        int Index { get; }
    }
}
