namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    /// <summary>
    /// Indicates whether <see cref="DataLabel"/> elements should be drawn on top of <see cref="IRenderableSeries"/> when
    /// they draw graphics.  For example a LineRenderableSeries (aka spline series) with many data-points will have data-labels
    /// drawn on every nth data-point if you set <see cref="DataLabelSkipMode"/> = <see cref="SkipIfOverlap"/>
    /// </summary>
    public enum DataLabelSkipMode
    {
        /// <summary>
        /// All data-labels will draw, even if they overlap
        /// In general this is only usable for FastColumnRenderableSeries and FastBarRenderableSeries which
        /// have a fixed number of Bars / Columns to label
        /// </summary>
        ShowAll = 0,
        
        /// <summary>
        /// Data-labels will be skipped if they potentially overlap with each other
        /// </summary>
        SkipIfOverlap = 1,

        /// <summary>
        /// For Stacked column series with many DataLabels these will be skipped to
        /// not display the same value more than once
        /// </summary>
        SkipIfSame = 2
    }
}
