namespace SciChart.Data.Model
{
    /// <summary>
    /// How an index search treats a value that falls between two points.
    /// </summary>
    public enum SearchIndexMode
    {
        Exact,

        Nearest,

        RoundDown,

        RoundUp,
    }
}
