/*
 * A single-method contract for signalling that a data range has changed.
 */
using SciChart.Charting.Visuals.Axes.AxisBandProviders;
using SciChart.Charting.Visuals.Axes.IndexDataProviders;

namespace SciChart.Charting.Visuals.Axes
{
    public interface INotifyDataRangeChanged
    {
        void NotifyDataRangeChanged();
    }
}
