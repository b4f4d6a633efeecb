/*
 * None, stretch at the extents, or clip at the minimum, the maximum or both extents.
 */
namespace SciChart.Charting
{
    public enum ClipMode
    {
        None = 0,
        StretchAtExtents = 1,
        ClipAtMin = 2,
        ClipAtMax = 3,
        ClipAtExtents = 4,
    }
}
