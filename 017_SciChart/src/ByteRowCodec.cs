using System;

/// <summary>
/// Reads, writes and blends 32-bit BGRA pixels held in a byte buffer
/// </summary>
internal sealed class ByteRowCodec : ByteCodecBase, GlyphPainter
{
    /// <summary>
    /// Lookup table that caps any index from 0 to 511 at 255, so a sum of two bytes can be clamped
    /// without a branch.
    /// </summary>
    private static int[] _clampTable = new int[512];

    private RgbaColor _color;

    public ByteRowCodec(RgbaColor color)
    {
        _color = color;

        // The table is filled only while entry 2 is still zero, so it is built once and later
        // instances reuse it.
        if (_clampTable[2] == 0)
        {
            for (int i = 0; i < _clampTable.Length; i++)
            {
                _clampTable[i] = Math.Min(i, 255);
            }
        }
    }

    #region Pixel access and blending

    /// <summary>
    /// Fetches a pixel color at the given offset
    /// </summary>
    public RgbaColor ReadPixel(byte[] buf, int offset)
    {
        // Bytes are stored in B, G, R, A order, so red is read from offset + 2 and blue from
        // offset.
        return new RgbaColor(buf[offset + 2], buf[offset + 1], buf[offset], buf[offset + 3]);
    }

    /// <summary>
    /// Sets a run of pixels to the same color
    /// </summary>
    public void WritePixelRun(byte[] buf, int offset, RgbaColor col, int count)
    {
        // Each pixel takes four bytes; a count of zero or less writes nothing.
        for (int i = 0; i < count; i++)
        {
            buf[offset + 2] = col.ByteRed;
            buf[offset + 1] = col.ByteGreen;
            buf[offset] = col.ByteBlue;
            buf[offset + 3] = col.ByteAlpha;
            offset += 4;
        }
    }

    /// <summary>
    /// Blends a color into the pixel at the given offset
    /// </summary>
    public void BlendPixelInto(byte[] buf, int offset, RgbaColor col)
    {
        // Scales the incoming alpha by this codec's alpha; adding 255 before the shift by 8 rounds
        // up, e.g. 255 * 255 + 255 >> 8 = 255.
        int alpha = _clampTable[_color.Alpha * col.ByteAlpha + 255 >> 8];
        int invAlpha = 255 - alpha;

        int srcR = _clampTable[_color.Alpha * col.ByteRed + 255 >> 8];
        int srcG = _clampTable[_color.Alpha * col.ByteGreen + 255 >> 8];
        int srcB = _clampTable[_color.Alpha * col.ByteBlue + 255 >> 8];

        // The destination is scaled by the inverse alpha and the premultiplied source is added;
        // the sum can go past 255, and the table caps it.
        int tempR = _clampTable[(buf[offset + 2] * invAlpha + 255 >> 8) + srcR];
        int tempG = _clampTable[(buf[offset + 1] * invAlpha + 255 >> 8) + srcG];
        int tempB = _clampTable[(buf[offset] * invAlpha + 255 >> 8) + srcB];

        // The alpha byte at offset + 3 is left unchanged.
        buf[offset + 2] = (byte)tempR;
        buf[offset + 1] = (byte)tempG;
        buf[offset] = (byte)tempB;
    }

    /// <summary>
    /// Blends a line of pixel colors; only fully covered lines are supported
    /// </summary>
    public void BlendRow(byte[] buf, int offset, RgbaColor[] col, int colorOffset, byte[] source, int sourceOffset, bool useAlpha, int numPixels)
    {
        if (!useAlpha)
        {
            throw new NotImplementedException(ResourceStore.GetString(19057));
        }

        // Only the first coverage value is checked, and it must be 255; the other coverage bytes
        // are never read.
        if (source[sourceOffset] != 255)
        {
            throw new NotImplementedException(ResourceStore.GetString(19057));
        }

        for (int i = 0; i < numPixels; i++)
        {
            // Colors are taken from col starting at index colorOffset, one per pixel.
            BlendPixelInto(buf, offset, col[colorOffset]);
            colorOffset++;
            offset += 4;
        }
    }

    #endregion
}
