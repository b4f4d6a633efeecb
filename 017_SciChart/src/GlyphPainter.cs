/// <summary>
/// Converts between RgbaColor values and byte buffers. It is set on a Surface through SetReader.
/// </summary>
internal interface GlyphPainter
{
    int Stride { get; }

    RgbaColor ReadPixel(byte[] buffer, int offset);

    void WritePixels(byte[] buffer, int offset, RgbaColor color, int count);

    void FillPixel(byte[] buffer, int offset, RgbaColor color);

    void PackRow(byte[] buffer, int offset, RgbaColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask, int count);
}
