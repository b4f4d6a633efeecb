/// <summary>
/// Float counterpart of GlyphPainter. It is set on a Figure through SetReader.
/// </summary>
internal interface IFloatCodec
{
    int Stride { get; }

    FloatColor ReadPixel(float[] buffer, int offset);

    void WritePixels(float[] buffer, int offset, FloatColor color, int count);

    void FillPixel(float[] buffer, int offset, FloatColor color);

    void PackRow(float[] buffer, int offset, FloatColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask, int count);
}
