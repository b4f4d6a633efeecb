/*
 * Combinable change flags; each is a power of two, so Append | Remove equals 9.
 */
namespace SciChart.Charting.Model.DataSeries
{
    using System;

    [Flags]
    public enum DataSeriesAction
    {
        None = 0,
        Append = 1,
        Update = 2,
        Insert = 4,
        Remove = 8,
        Clear = 16,
        Reset = 32,
    }
}
