using System;
using SciChart.Data.Model;

/// <summary>
/// Maps the charting SearchMode to the data-layer SearchIndexMode one to one.
/// </summary>
internal static class SearchModeExtensions
{
    public static SearchIndexMode ToSearchIndexMode(this SciChart.Charting.Common.Extensions.SearchMode searchMode)
    {
        switch (searchMode)
        {
            case SciChart.Charting.Common.Extensions.SearchMode.Exact:
                return SearchIndexMode.Exact;
            case SciChart.Charting.Common.Extensions.SearchMode.Nearest:
                return SearchIndexMode.Nearest;
            case SciChart.Charting.Common.Extensions.SearchMode.RoundDown:
                return SearchIndexMode.RoundDown;
            case SciChart.Charting.Common.Extensions.SearchMode.RoundUp:
                return SearchIndexMode.RoundUp;
            default:
                // Any value outside the four known modes throws.
                throw new ArgumentOutOfRangeException("searchMode", searchMode, null);
        }
    }
}
