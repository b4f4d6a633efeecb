/*
 * Untyped stripe series contract adding a second X list, X1Values.
 */
using System.Collections;

namespace SciChart.Charting.Model.DataSeries
{
    public interface IStripeDataSeries : IDataSeries
    {
        IList X1Values { get; }
    }
}
