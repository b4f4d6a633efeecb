/*
 * Three clip modes; MinMax is 0, the enum's default value.
 */
using SciChart.Charting.Numerics.CoordinateCalculators;

namespace SciChart.Data.Model
{
    public enum RangeClipMode
    {
        MinMax,
        Max,
        Min
    }
}
