namespace SciChart.Drawing.Common
{
    /// <summary>
    /// A render context that draws with WPF elements and cannot draw from height textures: series
    /// draw on it the plain way (contours as traced lines).
    /// </summary>
    public interface IFallbackRenderContext : IRenderContext2D
    {
    }
}
