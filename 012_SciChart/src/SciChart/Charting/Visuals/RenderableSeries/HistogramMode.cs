namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// The diturbition of data when rendered in the <see cref="FastHistoBarRenderableSeries"/>
    /// </summary>
    public enum HistogramMode
    {
        /// <summary>
        /// Data is drawn in a stacked fashion with volume proportional to length
        /// </summary>
        CumulativeVolume,

        /// <summary>
        /// Data is drawn in a mirrored fashion with volume proportional to width
        /// </summary>
        MarketProfile,

        /// <summary>
        /// Data is drawn in a staircase fashion with volume adding up to a maximum
        /// </summary>
        VolumeLadder,
    }
}
