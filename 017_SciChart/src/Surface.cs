using System;

/// <summary>
/// Pixel surface stored as bytes. The GlyphPainter given to SetReader converts between RgbaColor
/// values and those bytes.
/// </summary>
internal interface Surface : IBitmap
{
    int GetRowCount();

    int GetColumnCount();

    GlyphPainter GetReader();

    void SetReader(GlyphPainter reader);

    int GetStride();

    byte[] GetData();

    RgbaColor GetColor(int x, int y);

    void WriteBytes(int x, int y, byte[] data, int offset);

    void CopyFrom(Surface source);

    void CopyRegion(Surface source, BoundingRect region, int x, int y);

    void SetColor(int x, int y, RgbaColor color);

    void FillColor(int x, int y, RgbaColor color, byte alpha);

    void DrawHorizontalLine(int x1, int x2, int y, RgbaColor color);

    void DrawVerticalLine(int x, int y1, int y2, RgbaColor color);

    /// <summary>
    /// colorFunction is called with two ints and returns the color for that position.
    /// </summary>
    void BlendWithFunction(int x1, int x2, int y, Func<int, int, RgbaColor> colorFunction, byte alpha);

    void BlendColor(int x1, int x2, int y, RgbaColor color, byte alpha);

    void BlendRow(int x1, int x2, int y, RgbaColor color, byte alpha);

    void WriteRowColors(int x1, int x2, int y, RgbaColor[] colors, int offset);

    void WriteColumnColors(int x, int y1, int y2, RgbaColor[] colors, int offset);

    /// <summary>
    /// coverage is read as one byte per pixel, starting at offset.
    /// </summary>
    void ComposeWithFunction(int x1, int x2, int y, Func<int, int, RgbaColor> colorFunction, byte[] coverage, int offset);

    void ComposeColor(int x1, int x2, int y, RgbaColor color, byte[] coverage, int offset);

    void OverlayColor(int x, int y1, int y2, RgbaColor color, byte[] coverage, int offset);

    /// <summary>
    /// The mask is read from maskOffset, and colors are read from colorOffset.
    /// </summary>
    void MaskRows(int x1, int x2, int y, RgbaColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask);

    void MaskColumns(int x, int y1, int y2, RgbaColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask);
}
