/*
 * Reports the shape of the data: ascending sort, even spacing, and whether it contains NaN or
 * boundary values.
 */
namespace SciChart.Charting.Model.DataSeries
{
    public interface IDataDistributionProvider
    {
        bool DataIsSortedAscending { get; }

        bool DataIsEvenlySpaced { get; }

        bool DataContainsNaN { get; }

        bool DataContainsBoundaryValues { get; }
    }
}
