/*
 * Extends IPointSeries with a settable X start and X step.
 */
namespace SciChart.Data.Model
{
    public interface IUniformXyPointSeries : IPointSeries
    {
        double XStart { get; set; }
        double XStep { get; set; }
    }
}
