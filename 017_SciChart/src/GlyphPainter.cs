/// <summary>
/// Converts between RgbaColor values and byte buffers. It is set on a Surface through SetFormat.
/// </summary>
internal interface GlyphPainter
{
    int Stride { get; }

    RgbaColor ReadPixel(byte[] buffer, int offset);

    void WritePixelRun(byte[] buffer, int offset, RgbaColor color, int count);

    void BlendPixelInto(byte[] buffer, int offset, RgbaColor color);

    void BlendRow(byte[] buffer, int offset, RgbaColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask, int count);
}
