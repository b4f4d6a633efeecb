using System.Collections.Generic;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes.AxisBandProviders
{
    /// <summary>
    /// Defines an interface for <see cref="IAxis"/> Axis Band Provider implementations
    /// </summary>
    public interface IAxisBandsProviderBase : IAxisBandsProvider
    {
        IEnumerable<IAxisBandInfo> AxisBands { get; }

        /// <summary>
        /// Per-range query, alongside AxisBands, which takes no range.
        /// </summary>
        IEnumerable<IAxisBandInfo> GetAxisBandsFor(IRange axisRange);
    }
}
