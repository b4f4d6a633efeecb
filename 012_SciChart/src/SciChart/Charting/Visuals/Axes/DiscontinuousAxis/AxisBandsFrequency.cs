namespace SciChart.Charting.Visuals.Axes.DiscontinuousAxis
{
    /// <summary>
    /// Axis bands are the orange alternating bands drawn over <see cref="DiscontinuousDateTimeAxis"/>
    /// which help you to visualise which dates/hours the data is skipping
    /// </summary>
    public enum AxisBandsFrequency
    {
        /// <summary>
        /// AUTO will default to DAILY or WEEKLY or YEARLY depending on the maximum range of data.
        /// </summary>
        Auto,

        /// <summary>
        /// Axis bands will appear for market closings on DAILY time frame (if any)
        /// </summary>
        Hourly,

        /// <summary>
        /// Axis bands will appear for market closings over 1 day - primarily for weekends
        /// </summary>
        Daily,

        /// <summary>
        /// Axis bands will appear for market closings over a long period - a span of days
        /// </summary>
        Weekly,

        /// <summary>
        /// Axis bands will appear for market closings over a longer period - a span of several days
        /// </summary>
        Monthly,

        /// <summary>
        /// Axis bands will appear for market closings over a very long period - a span of weeks
        /// </summary>
        Yearly,
    }
}
