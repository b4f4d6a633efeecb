using SciChart.Data.Model;

namespace SciChart.Charting.Model.ChartData
{
    /// <summary>
    /// The base of the data objects that a modifier hands to its tooltip or legend template.
    /// </summary>
    public abstract class ChartDataObjectBase : BindableObject
    {
    }
}
