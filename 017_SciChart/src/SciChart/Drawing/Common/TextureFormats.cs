/*
 * Bgra8, the CreateTexture default, or Float.
 */
namespace SciChart.Drawing.Common
{
    public enum TextureFormats
    {
        Bgra8,

        Float,
    }
}
