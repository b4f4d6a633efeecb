/// <summary>
/// Float counterpart of Surface, using an IFloatCodec. It has no BlendWithFunction or
/// ComposeWithFunction, but alpha is still a byte.
/// </summary>
internal interface Figure : IBitmap
{
    int GetRowCount();

    int GetColumnCount();

    IFloatCodec GetReader();

    void SetReader(IFloatCodec reader);

    int GetStride();

    float[] GetData();

    FloatColor GetColor(int x, int y);

    void WriteValues(int x, int y, float[] data, int offset);

    void CopyFrom(Figure source);

    void CopyRegion(Figure source, BoundingRect region, int x, int y);

    void SetColor(int x, int y, FloatColor color);

    void FillColor(int x, int y, FloatColor color, byte alpha);

    void DrawHorizontalLine(int x1, int x2, int y, FloatColor color);

    void DrawVerticalLine(int x, int y1, int y2, FloatColor color);

    void BlendColor(int x1, int x2, int y, FloatColor color, byte alpha);

    void BlendRow(int x1, int x2, int y, FloatColor color, byte alpha);

    void WriteRowColors(int x1, int x2, int y, FloatColor[] colors, int offset);

    void WriteColumnColors(int x, int y1, int y2, FloatColor[] colors, int offset);

    void ComposeColor(int x1, int x2, int y, FloatColor color, byte[] coverage, int offset);

    void OverlayColor(int x, int y1, int y2, FloatColor color, byte[] coverage, int offset);

    void MaskRows(int x1, int x2, int y, FloatColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask);

    void MaskColumns(int x, int y1, int y2, FloatColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask);
}
