/// <summary>
/// Float counterpart of GlyphPainter. It is set on a Figure through SetDevice.
/// </summary>
internal interface IFloatCodec
{
    int Stride { get; }

    FloatColor ReadPixel(float[] buffer, int offset);

    void FillFloatPixels(float[] buffer, int offset, FloatColor color, int count);

    void BlendFloatPixel(float[] buffer, int offset, FloatColor color);

    void BlendFloatRow(float[] buffer, int offset, FloatColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask, int count);
}
