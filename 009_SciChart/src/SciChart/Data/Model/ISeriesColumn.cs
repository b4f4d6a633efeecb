/*
 * Describes a series column only by whether it holds values and its count.
 */
namespace SciChart.Data.Model
{
    public interface ISeriesColumn
    {
        bool HasValues { get; }
        int Count { get; }
    }
}
