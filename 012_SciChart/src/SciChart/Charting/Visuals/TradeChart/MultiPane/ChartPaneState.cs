namespace SciChart.Charting.Visuals.TradeChart.MultiPane
{
    /// <summary>
    /// Indicates the state of the <see cref="IChildItemPane"/> in <see cref="MultiPaneGraph"/>
    /// </summary>
    public enum ChartPaneState
    {
        /// <summary>
        /// Normal is the first member, so it is the enum's default value.
        /// </summary>
        Normal,
        Minimized,
        Maximized
    }
}
