namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Specifies the how this series clips its colors to a boundary value
    /// </summary>
    public enum ClipMode
    {
        /// <summary>
        /// Decides which side of zero keeps its colours; None turns clipping off.
        /// </summary>
        AboveZero = 0,
        BelowZero = 1,
        None = 2,
    }
}
