/*
 * Combinable update flags; value 4 is skipped, so SelectionChanged is 8.
 */
namespace SciChart.Charting.Model.DataSeries
{
    using System;

    [Flags]
    public enum DataSeriesUpdate
    {
        DataChanged = 1,
        DataSeriesCleared = 2,
        SelectionChanged = 8,
    }
}
