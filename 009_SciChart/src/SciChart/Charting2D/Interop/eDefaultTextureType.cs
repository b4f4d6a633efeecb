/*
 * Three implicitly numbered choices: White is 0, Black 1 and Normal 2.
 */
#pragma warning disable 1591 // "Missing XML comment for publicly visible type or member"

namespace SciChart.Charting2D.Interop
{
    public enum eDefaultTextureType
    {
        DefaultTexture_White,
        DefaultTexture_Black,
        DefaultTexture_Normal
    }
}
