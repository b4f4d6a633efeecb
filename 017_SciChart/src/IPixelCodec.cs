/// <summary>
/// Moves RgbaColor values between a byte buffer and its callers at a given offset. It handles one
/// pixel, count repeats of a single color, or a color array read from colorOffset. Encode variants
/// also accept one alpha or a byte mask, and Count is read-only.
/// </summary>
internal interface IPixelCodec
{
    int Count { get; }

    RgbaColor DecodePixel(byte[] buffer, int offset);

    void DecodeInto(byte[] buffer, int offset, RgbaColor color, int count);

    void DecodeRowsInto(byte[] buffer, int offset, RgbaColor[] colors, int colorOffset, int count);

    void EncodeInto(byte[] buffer, int offset, RgbaColor color, int count);

    void EncodeRowsInto(byte[] buffer, int offset, RgbaColor[] colors, int colorOffset, int count);

    void EncodeRowsWithAlpha(byte[] buffer, int offset, RgbaColor[] colors, int colorOffset, byte alpha, int count);

    void EncodeRowsWithMask(byte[] buffer, int offset, RgbaColor[] colors, int colorOffset, byte[] mask, int maskOffset, int count);
}
