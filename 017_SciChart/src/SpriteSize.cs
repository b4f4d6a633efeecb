/*
 * Gives fixed sizes for a sprite and a texture behind the 2D drawing interfaces. Every size stays
 * zero, the texture format is Float, and Dispose, SetData and SetFloatData do nothing.
 */
using System;
using SciChart.Drawing.Common;

internal class SpriteSize : ISprite2D, IDisposable
{
    private readonly float width;
    private readonly float height;

    public void Dispose()
    {
    }

    public float Width => width;
    public float Height => height;
}

internal class TextureData : ITexture2D, IDisposable
{
    private readonly int width;
    private readonly int height;
    private readonly TextureFormats textureFormat = TextureFormats.Float;

    public void Dispose()
    {
    }

    public int Width => width;
    public int Height => height;
    public TextureFormats TextureFormat => textureFormat;

    /// <summary>
    /// Neither setter keeps the array it receives.
    /// </summary>
    public void SetData(int[] colorData)
    {
    }

    public void SetFloatData(float[] floatData)
    {
    }
}
