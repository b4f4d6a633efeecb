/// <summary>
/// 32-bit pixels stored blue, green, red, alpha. Colours are blended over the pixels by their
/// alpha.
/// </summary>
internal sealed class BgraPixelFormat : ByteCodecBase, GlyphPainter
{
    public RgbaColor ReadPixel(byte[] buffer, int offset)
    {
        return new RgbaColor(buffer[offset + 2], buffer[offset + 1], buffer[offset], buffer[offset + 3]);
    }

    public void WritePixelRun(byte[] buffer, int offset, RgbaColor color, int count)
    {
        for (int i = 0; i < count; i++, offset += 4)
        {
            buffer[offset] = color.ByteBlue;
            buffer[offset + 1] = color.ByteGreen;
            buffer[offset + 2] = color.ByteRed;
            buffer[offset + 3] = color.ByteAlpha;
        }
    }

    /// <summary>
    /// An opaque colour replaces the pixel; otherwise each channel moves toward the colour by
    /// alpha/256 and the alpha becomes a + d - a*d/255.
    /// </summary>
    public void BlendPixelInto(byte[] buffer, int offset, RgbaColor color)
    {
        int alpha = color.ByteAlpha;
        if (alpha == 255)
        {
            WritePixelRun(buffer, offset, color, 1);
            return;
        }

        buffer[offset] = (byte)(buffer[offset] + (((color.ByteBlue - buffer[offset]) * alpha) >> 8));
        buffer[offset + 1] = (byte)(buffer[offset + 1] + (((color.ByteGreen - buffer[offset + 1]) * alpha) >> 8));
        buffer[offset + 2] = (byte)(buffer[offset + 2] + (((color.ByteRed - buffer[offset + 2]) * alpha) >> 8));
        buffer[offset + 3] = (byte)(alpha + buffer[offset + 3] - ((alpha * buffer[offset + 3] + 255) >> 8));
    }

    /// <summary>
    /// Blends count colours; each is scaled by its own mask byte, or by the first one when useMask
    /// is set.
    /// </summary>
    public void BlendRow(byte[] buffer, int offset, RgbaColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask, int count)
    {
        for (int i = 0; i < count; i++, offset += 4)
        {
            BlockWriter.WriteScrambled(this, buffer, offset, colors[colorOffset + i], mask[useMask ? maskOffset : maskOffset + i]);
        }
    }
}
