/*
 * A search result policy: exact match, nearest, round down or round up.
 */
namespace SciChart.Charting.Common.Extensions
{
    public enum SearchMode
    {
        Exact = 0,
        Nearest = 1,
        RoundDown = 2,
        RoundUp = 3,
    }
}
