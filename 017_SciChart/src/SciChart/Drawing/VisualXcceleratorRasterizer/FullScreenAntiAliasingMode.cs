/*
 * Values equal the sample counts, so None is 1 rather than 0.
 */
namespace SciChart.Drawing.VisualXcceleratorRasterizer
{
    public enum FullScreenAntiAliasingMode
    {
        None = 1,

        MSAA2x = 2,

        MSAA4x = 4,

        MSAA8x = 8
    }
}
