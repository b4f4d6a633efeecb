/*
 * Extends IPointSeries with a second Y column of doubles.
 */
namespace SciChart.Data.Model
{
    public interface IXyyPointSeries : IPointSeries
    {
        Values<double> Y1Values { get; }
    }
}
