namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Describes a single point in the <see cref="O:ColorMapRenderableSeries.ColorMap"/>
    /// </summary>
    public struct ColorMapPoint
    {
        /// <summary>
        /// Specifies the color as a uint (the value can be converted to a color using <see cref="Utility.ToDirect2DColor(System.Windows.Media.Color)"/>
        /// </summary>
        public uint Color;

        /// <summary>
        /// Specifies the offset between 0-1. O indicates the point will be applied to the minimum data-value. 1 indicates it will be applied to the maximum
        /// </summary>
        public double Offset;

        /// <summary>
        /// Scale factor applied to this colour map point.
        /// </summary>
        public double ScaleFactor;
    }
}
