/*
 * Declares a point series contract that also exposes a list of colored vertices.
 */
namespace SciChart.Data.Model
{
    public interface IExtremePointSeries : IPointSeries
    {
        ISciList<ColoredVertex> Vertices { get; }
    }
}
