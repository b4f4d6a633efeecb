/*
 * Converts the drawing layer's TextureFormats value into the native interop texture format,
 * throwing for any value without a mapping.
 */
using System;

using SciChart.Charting2D.Interop;
using SciChart.Drawing.Common;

/// <summary>
/// Extensions for <see cref="TextureFormats"/>
/// </summary>
internal static class TextureFormatExtensions
{
    internal static eSELLAVEXTextureFormat ToRenderFormat(this TextureFormats textureFormat)
    {
        switch (textureFormat)
        {
            // Matches the enum's zero value, whatever member that is.
            case default(TextureFormats): return eSELLAVEXTextureFormat.SELLAVEX_TEXTUREFORMAT_A8B8G8R8;
            case TextureFormats.Float: return eSELLAVEXTextureFormat.SELLAVEX_TEXTUREFORMAT_R32F;
            // The message includes the unmapped value's name.
            default: throw new InvalidOperationException("Failed to convert TextureFormats." + textureFormat + " to eSELLAVEXTextureFormat");
        }
    }
}
