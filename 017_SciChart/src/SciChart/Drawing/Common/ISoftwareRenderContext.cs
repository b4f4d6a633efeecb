namespace SciChart.Drawing.Common
{
    /// <summary>
    /// A render context that rasterises in memory (a software renderer), to which controls are handed as bitmaps. None is built: the surfaces here draw with WPF elements.
    /// </summary>
    public interface ISoftwareRenderContext : IRenderContext2D
    {
    }
}
