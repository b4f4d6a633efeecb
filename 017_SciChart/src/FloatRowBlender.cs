/// <summary>
/// Writes and blends BGRA pixels held in a float buffer
/// </summary>
internal sealed class FloatRowBlender : FloatCodecBase, IFloatCodec
{
    #region Pixel access and blending

    /// <summary>
    /// Reads the pixel at the given offset, stored blue, green, red, alpha
    /// </summary>
    public FloatColor ReadPixel(float[] buf, int offset)
    {
        return new FloatColor(buf[offset + 2], buf[offset + 1], buf[offset], buf[offset + 3]);
    }

    /// <summary>
    /// Sets a run of pixels to the same color
    /// </summary>
    public void FillFloatPixels(float[] buf, int offset, FloatColor col, int count)
    {
        // The do/while writes at least one pixel before it tests count, so a count of zero or less
        // does not stop after the first pass.
        do
        {
            buf[offset + 2] = col.RedChannel;
            buf[offset + 1] = col.GreenChannel;
            buf[offset] = col.BlueChannel;
            buf[offset + 3] = col.AlphaChannel;
            offset += 4;
        }
        while (--count != 0);
    }

    /// <summary>
    /// Sets a counted run of pixels to the same color
    /// </summary>
    public void FillFloatPixelsCounted(float[] buf, int offset, FloatColor col, int count)
    {
        do
        {
            buf[offset + 2] = col.RedChannel;
            buf[offset + 1] = col.GreenChannel;
            buf[offset] = col.BlueChannel;
            buf[offset + 3] = col.AlphaChannel;
            offset += 4;
        }
        while (--count != 0);
    }

    /// <summary>
    /// Blends a color into the pixel at the given offset
    /// </summary>
    public void BlendFloatPixel(float[] buf, int offset, FloatColor col)
    {
        // Fully opaque colors replace the pixel; each channel is copied as it is.
        if (col.AlphaChannel == 1f)
        {
            buf[offset + 2] = col.RedChannel;
            buf[offset + 1] = col.GreenChannel;
            buf[offset] = col.BlueChannel;
            buf[offset + 3] = col.AlphaChannel;
            return;
        }

        float dstR = buf[offset + 2];
        float dstG = buf[offset + 1];
        float dstB = buf[offset];
        float dstA = buf[offset + 3];

        // Linear interpolation dst + (src - dst) * a; with a = 0.5, src 1 and dst 0 this gives
        // 0.5.
        buf[offset + 2] = (col.RedChannel - dstR) * col.AlphaChannel + dstR;
        buf[offset + 1] = (col.GreenChannel - dstG) * col.AlphaChannel + dstG;
        buf[offset] = (col.BlueChannel - dstB) * col.AlphaChannel + dstB;
        // Standard "over" alpha: a + d - a * d, e.g. 0.5 and 0.5 give 0.75.
        buf[offset + 3] = col.AlphaChannel + dstA - col.AlphaChannel * dstA;
    }

    public void WriteFloatRunRaw(float[] buf, int offset, FloatColor[] col, int colorOffset, int numPixels)
    {
    }

    public void WriteFloatPixelsMasked(float[] buf, int offset, FloatColor[] col, int colorOffset, byte cover, int numPixels)
    {
    }

    public void BlendFloatPixelsWithMask(float[] buf, int offset, FloatColor[] col, int colorOffset, byte[] source, int sourceOffset, int numPixels)
    {
    }

    /// <summary>
    /// Blends a line of pixel colors, weighted by the coverage values in the source array
    /// </summary>
    public void BlendFloatRow(float[] buf, int offset, FloatColor[] col, int colorOffset, byte[] source, int sourceOffset, bool useAlpha, int numPixels)
    {
        if (useAlpha)
        {
            // A first coverage of 255 is taken to mean the whole row is fully covered, so each
            // pixel gets a plain alpha blend.
            if (source[sourceOffset] == 255)
            {
                for (int i = 0; i < numPixels; i++)
                {
                    BlendFloatPixel(buf, offset, col[colorOffset]);
                    colorOffset++;
                    offset += 4;
                }
                return;
            }

            for (int i = 0; i < numPixels; i++)
            {
                FloatColor color = col[colorOffset];
                // Alpha is scaled by coverage mapped to 0..1; for example an alpha of 1 and a
                // coverage of 128 gives 128 / 255, about 0.5.
                float alpha = color.AlphaChannel * source[sourceOffset] * 0.003921569f;

                if (alpha != 0f)
                {
                    float invAlpha = 1f - alpha;

                    float tempR = buf[offset + 2] * invAlpha + color.RedChannel * alpha;
                    float tempG = buf[offset + 1] * invAlpha + color.GreenChannel * alpha;
                    float tempB = buf[offset] * invAlpha + color.BlueChannel * alpha;
                    float dstAlpha = buf[offset + 3];

                    buf[offset + 2] = tempR;
                    buf[offset + 1] = tempG;
                    buf[offset] = tempB;
                    buf[offset + 3] = 1f - invAlpha * (1f - dstAlpha);
                }

                // These advances happen for every pixel. The cover is uniform in this path, so
                // sourceOffset stays on the one coverage value.
                colorOffset++;
                offset += 4;
            }
            return;
        }

        for (int i = 0; i < numPixels; i++)
        {
            FloatColor color = col[colorOffset];

            if (color.AlphaChannel == 1f && source[sourceOffset] == 255)
            {
                buf[offset + 2] = color.RedChannel;
                buf[offset + 1] = color.GreenChannel;
                buf[offset] = color.BlueChannel;
                buf[offset + 3] = 1f;
            }
            else
            {
                // 0.003921569 is 1/255, so the coverage maps from 0..255 to 0..1.
                float cover = source[sourceOffset] * 0.003921569f;
                float mulScalar = color.AlphaChannel * cover;

                // Pixels with zero coverage or zero alpha are left untouched, but the indexes
                // still advance below.
                if (cover > 0f && mulScalar > 0f)
                {
                    float opacity = 1f - mulScalar;

                    float tempR = buf[offset + 2] * opacity + color.RedChannel * cover;
                    float tempG = buf[offset + 1] * opacity + color.GreenChannel * cover;
                    float tempB = buf[offset] * opacity + color.BlueChannel * cover;
                    float dstAlpha = buf[offset + 3];
                    // Destination alpha is moved toward 1 by the effective source alpha, e.g. a
                    // dst of 0.5 with alpha * cover = 0.5 gives 0.75.
                    float newAlpha = dstAlpha + (1f - dstAlpha) * color.AlphaChannel * cover;

                    buf[offset + 2] = tempR;
                    buf[offset + 1] = tempG;
                    buf[offset] = tempB;
                    buf[offset + 3] = newAlpha;
                }
            }

            colorOffset++;
            // In this path coverage is read per pixel, so all three indexes advance together.
            sourceOffset++;
            offset += 4;
        }
    }

    #endregion
}
