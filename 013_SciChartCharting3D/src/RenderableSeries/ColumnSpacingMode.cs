namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Specifies the mode for spacing between columns in the renderable series
    /// </summary>
    public enum ColumnSpacingMode
    {
        /// <summary>
        /// Specifies that column width is determined by 
        /// <see cref="ColumnRenderableSeries.DataPointWidth"/> property
        /// </summary>
        MaxNonOverlapping,
        /// <summary>
        /// Specifies that column width is determined by
        /// <see cref="ColumnRenderableSeries.ColumnWidthProportion"/> property
        /// </summary>
        FixedSize,
    }
}
