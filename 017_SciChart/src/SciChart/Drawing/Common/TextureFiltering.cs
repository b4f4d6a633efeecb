/*
 * Point (0), which the DrawTexture calls default to, or Linear (1).
 */
namespace SciChart.Drawing.Common
{
    public enum TextureFiltering
    {
        Point,

        Linear
    }
}
