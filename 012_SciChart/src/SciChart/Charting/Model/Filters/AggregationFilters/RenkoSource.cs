namespace SciChart.Charting.Model.Filters.AggregationFilters
{
    /// <summary>
    /// Defines the source values for a Renko Filter calculation, if using HLC or OHLC DataSeries Types
    /// </summary>
    public enum RenkoSource
    {
        /// <summary>
        /// <para>Renko Filter will be calculated using the Close value when Y-Values are used or the Close-Values (EndValues)</para>
        /// </summary>
        Close,

        /// <summary>
        /// <para>Renko Filter will be calculated using the High/Low values form the HLC series when Y-Values are used or the Highs / Lows from an OHLC Series</para>
        /// </summary>
        HighLow
    }
}
