namespace SciChart.Drawing.Common
{
    /// <summary>
    /// A render context that draws on the GPU, to which controls are handed as bitmaps. None is built: the GPU engine is absent.
    /// </summary>
    public interface IHardwareRenderContext : IRenderContext2D
    {
    }
}
