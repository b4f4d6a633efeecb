/*
 * A concrete texture that passes its size and format straight to TextureBase.
 */
using SciChart.Drawing.Common;

internal class FormatTexture : TextureBase
{
    public FormatTexture(int width, int height, TextureFormats format)
        : base(width, height, format)
    {
    }
}
