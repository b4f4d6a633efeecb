using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes.AxisBandProviders
{
    /// <summary>
    /// A Bands Provider for axes with <see cref="TimeSpanRange"/> extents
    /// </summary>
    public class TimeSpanAxisBandsProvider : AxisBandsProviderBase<TimeSpanRange>
    {
    }
}
