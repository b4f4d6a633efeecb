namespace SciChart.Data.Model
{
    /// <summary>
    /// How an index is found for a value that falls between data points: only an exact match, the
    /// nearest point, or the point below or above it.
    /// </summary>
    public enum SearchIndexMode
    {
        Exact,
        Nearest,
        RoundDown,
        RoundUp,
    }
}
