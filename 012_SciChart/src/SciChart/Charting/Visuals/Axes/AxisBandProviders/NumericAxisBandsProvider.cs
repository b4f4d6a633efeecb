/*
 * Band provider for axes with DoubleRange extents; it declares no members, so all behaviour comes
 * from AxisBandsProviderBase.
 */
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes.AxisBandProviders
{
    public class NumericAxisBandsProvider : AxisBandsProviderBase<DoubleRange>
    {
    }
}
