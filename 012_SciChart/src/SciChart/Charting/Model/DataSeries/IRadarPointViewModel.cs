/*
 * Contract for one radar chart value: axis id, data value and selection flag.
 */
namespace SciChart.Charting.Model.DataSeries
{
    public interface IRadarPointViewModel
    {
        string AxisId { get; set; }

        double DataValue { get; set; }

        bool IsSelected { get; set; }

    }
}
