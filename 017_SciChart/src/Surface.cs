/*
 * Byte-based pixel image that extends IBitmap, with the same shape as Figure but taking RgbaColor.
 * GetPixels returns the byte array, and GetStride, GetAbsoluteStride and GetBitsPerPixel describe
 * it. Writes cover single pixels, runs, vertical lines and blends with one alpha, coverage arrays
 * or masks.
 */
using System;

/// <summary>
/// Pixel surface stored as bytes. The GlyphPainter given to SetFormat converts between RgbaColor
/// values and those bytes.
/// </summary>
internal interface Surface : IBitmap
{
    int GetBitsPerPixel();

    int GetAbsoluteStride();

    GlyphPainter GetFormat();

    void SetFormat(GlyphPainter format);

    int GetStride();

    byte[] GetPixels();

    RgbaColor GetColor(int x, int y);

    void WriteBytes(int x, int y, byte[] data, int offset);

    void DrawSurface(Surface source);

    /// <summary>
    /// This overload takes a BoundingRect region of source and a target x and y.
    /// </summary>
    void DrawSurface(Surface source, BoundingRect region, int x, int y);

    void SetPixel(int x, int y, RgbaColor color);

    void FillColor(int x, int y, RgbaColor color, byte alpha);

    void BlendPixel(int x, int y, int count, RgbaColor color);

    void DrawVerticalLine(int x, int y1, int y2, RgbaColor color);

    /// <summary>
    /// The Func&lt;int, int, RgbaColor&gt; overloads get colors from a function of two ints rather
    /// than one fixed color; System is imported for Func.
    /// </summary>
    void FillLine(int x1, int y, int x2, Func<int, int, RgbaColor> colorFunction, byte alpha);

    void FillLine(int x1, int y, int x2, RgbaColor color, byte alpha);

    void BlendRow(int x1, int x2, int y, RgbaColor color, byte alpha);

    void WriteColors(int x, int y, int count, RgbaColor[] colors, int offset);

    void WriteColorRange(int x, int y, int count, RgbaColor[] colors, int offset);

    void BlendLine(int x, int y, int count, Func<int, int, RgbaColor> colorFunction, byte[] coverage, int offset);

    void BlendLine(int x, int y, int count, RgbaColor color, byte[] coverage, int offset);

    void BlendSpan(int x, int y, int count, RgbaColor color, byte[] coverage, int offset);

    /// <summary>
    /// Takes a color array and a byte mask, each with its own offset, and a separate useMask flag.
    /// </summary>
    void WriteRows(int x, int y, int count, RgbaColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask);

    void BlendRows(int x, int y, int count, RgbaColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask);
}
