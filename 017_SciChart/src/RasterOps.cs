/// <summary>
/// Writes one float pixel through a codec: copied at full coverage, otherwise blended with its
/// alpha scaled by the coverage.
/// </summary>
internal static class RasterOps
{
    private const byte FullCover = 255;

    public static void CopyColor(IFloatCodec codec, float[] data, int offset, FloatColor color)
    {
        codec.BlendFloatPixel(data, offset, color);
    }

    public static void BlendColor(IFloatCodec codec, float[] data, int offset, FloatColor color, byte cover)
    {
        if (cover == FullCover)
        {
            CopyColor(codec, data, offset, color);
            return;
        }

        // The coverage scales alpha by (cover + 1) / 256, as BlockWriter does for byte pixels.
        color.AlphaChannel *= (cover + 1) / 256f;
        codec.BlendFloatPixel(data, offset, color);
    }
}
