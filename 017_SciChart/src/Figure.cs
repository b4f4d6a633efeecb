/// <summary>
/// Float-valued pixel image that extends IBitmap, with the same shape as Surface but taking
/// FloatColor. GetPixels returns the float array, and PixelStride, RowStride and AbsRowStride
/// describe its layout. The IFloatCodec passed to SetDevice reads and writes FloatColor values in
/// float buffers at offsets. Writes cover single pixels, spans, vertical lines, blends with one
/// alpha, per-pixel coverage or mask arrays read from an offset, and copies of another Figure,
/// whole or from a region.
/// </summary>
internal interface Figure : IBitmap
{
    int PixelStride();

    int AbsRowStride();

    IFloatCodec GetDevice();

    void SetDevice(IFloatCodec reader);

    int RowStride();

    float[] GetPixels();

    FloatColor GetColor(int x, int y);

    void WriteValues(int x, int y, float[] data, int offset);

    void Draw(Figure source);

    void DrawAt(Figure source, BoundingRect region, int x, int y);

    void SetPixel(int x, int y, FloatColor color);

    void FillColor(int x, int y, FloatColor color, byte alpha);

    void FillPixel(int x, int y, int length, FloatColor color);

    void DrawVerticalLine(int x, int y1, int y2, FloatColor color);

    void FillSpan(int x1, int y, int x2, FloatColor color, byte alpha);

    void BlendRow(int x1, int x2, int y, FloatColor color, byte alpha);

    void WriteColors(int x, int y, int length, FloatColor[] colors, int offset);

    void WriteColorRuns(int x, int y, int length, FloatColor[] colors, int offset);

    void BlendSpan(int x, int y, int length, FloatColor color, byte[] coverage, int offset);

    void OverlayColor(int x, int y1, int y2, FloatColor color, byte[] coverage, int offset);

    void WriteMasked(int x, int y, int length, FloatColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask);

    void BlendMasked(int x, int y, int length, FloatColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask);
}
