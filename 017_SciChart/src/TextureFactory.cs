using SciChart.Charting2D.Interop;

/// <summary>
/// Creates native sprites from pixel memory.
/// </summary>
internal static class TextureFactory
{
    /// <summary>
    /// Copies width * height 32-bit pixels into a native sprite whose texture coordinates are
    /// uvRect.
    /// </summary>
    public static unsafe BRATETORSprite CreateSprite(int* pixels, int width, int height, SELLAVEXVector4 uvRect, eSELLAVEXTextureFormat format)
    {
        uint[] data = new uint[width * height];
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = (uint)pixels[i];
        }

        return new BRATETORSprite(data, (uint)width, (uint)height, uvRect, format);
    }
}
