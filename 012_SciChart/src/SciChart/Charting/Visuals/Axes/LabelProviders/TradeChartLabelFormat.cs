namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    /// <summary>
    /// A value for the <see cref="TradeChartLabelProvider"/> which sets the format of the TradeChart Datetime labels
    /// depending on what level of granularity is reached (Seconds, Minutes, Days, Months, etc)
    /// </summary>
    public enum TradeChartLabelFormat
    {
        /// <summary>
        /// Lowest level of granularity, HH:mm:ss:fff - hours minutes and seconds
        /// </summary>
        Milliseconds,

        /// <summary>
        /// Second level of granularity, HH:mm:ss - hours minutes and seconds
        /// </summary>
        Seconds,

        /// <summary>
        /// Third level of granularity, HH:mm, when seconds are dropped
        /// </summary>
        Minutes,

        /// <summary> 
        /// Fourth level of granularity, dd:MM_hh:mm, where hours mnutes are displayed with days of the month
        /// </summary>
        Days,

        /// <summary>
        /// Fifth level of granularity, MMM-yyyy, where days are dropped and months plus year are displayed
        /// </summary>
        Months,

        Years
    }
}
