using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SciChart.Drawing.Common;

/// <summary>
/// Textures rendered from brushes, kept by brush and size so a texture is rendered once and
/// reused by later frames. Int and byte textures are kept apart.
/// </summary>
internal class TextureCache
{
    private readonly Dictionary<TextureCacheKey, int[]> _intTextures = new Dictionary<TextureCacheKey, int[]>();
    private readonly Dictionary<TextureCacheKey, byte[]> _byteTextures = new Dictionary<TextureCacheKey, byte[]>();

    public int[] GetIntTexture(Size size, Brush brush)
    {
        int[] texture;
        _intTextures.TryGetValue(new TextureCacheKey(size, brush), out texture);
        return texture;
    }

    public byte[] GetByteTexture(Size size, Brush brush)
    {
        byte[] texture;
        _byteTextures.TryGetValue(new TextureCacheKey(size, brush), out texture);
        return texture;
    }

    public void AddTexture(Size size, Brush brush, int[] texture)
    {
        _intTextures[new TextureCacheKey(size, brush)] = texture;
    }

    public void AddTexture(Size size, Brush brush, byte[] texture)
    {
        _byteTextures[new TextureCacheKey(size, brush)] = texture;
    }

    public void Clear()
    {
        _intTextures.Clear();
        _byteTextures.Clear();
    }
}
