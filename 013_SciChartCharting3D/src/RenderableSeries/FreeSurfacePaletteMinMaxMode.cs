namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Allows specification of the bounds by which the 
    /// <see cref="O:SurfaceMeshRenderableSeries3D.ColorMapPalette"/> will have its minimum and maximum interpolated.
    /// </summary>
    public enum FreeSurfacePaletteMinMaxMode
    { 
        /// <summary>
        /// Use the minimum and maxmimum calculated from the data.
        /// </summary>
        Relative,

        /// <summary>
        /// Use the user-specified minimum and maximum values.
        /// </summary>
        Absolute
    }
}
