/// <summary>
/// Reads pixels from a Surface byte array or a Figure float array row by row, returning the whole
/// pixel array plus the offset of each pixel rather than copied values. ReadRegion starts a row of
/// a given width at (x, y), ReadNext steps right, and ReadNextRow moves down one row and back to
/// the starting column. When the whole row fits the image, offsets are advanced arithmetically from
/// a cached offset. Otherwise currentOffset is set to -1 and every read goes through Next, which
/// clamps the coordinates to the nearest edge pixel.
/// </summary>
internal class BlockReader : ReaderBase
{
    protected Surface sourceData;

    protected int currentX;
    protected int originX;
    protected int currentY;
    protected int pitch;

    protected byte[] buffer;
    private int m_imageWidth;
    /// <summary>
    /// -1 marks the slow path, where each pixel position is clamped and looked up; any other value
    /// is the offset of the current pixel on the fast path.
    /// </summary>
    protected int currentOffset = -1;

    public BlockReader(Surface surface)
    {
        Init(surface);
    }

    private void Init(Surface surface)
    {
        sourceData = surface;
        buffer = surface.GetPixels();
        m_imageWidth = surface.Width;
        pitch = surface.GetBitsPerPixel();
    }

    public Surface Source
    {
        get
        {
            return sourceData;
        }
    }

    /// <summary>
    /// Clamps currentX and currentY separately into the image, so reads past an edge repeat the
    /// border pixel; with Width 10, an x of 12 becomes 9 and an x of -3 becomes 0.
    /// </summary>
    private byte[] Next(out int offset)
    {
        int x;
        int y;
        x = currentX;

        if ((x >= 0) && (x < sourceData.Width))
        {
        }
        else if (x < 0)
        {
            x = 0;
        }
        else
        {
            x = sourceData.Width - 1;
        }
        //  y
        {
            y = currentY;
            if ((y >= 0) && (y < sourceData.Height))
            {
            }
            else if (y < 0)
            {
                y = 0;
            }
            else
            {
                y = sourceData.Height - 1;
            }
        }

        offset = sourceData.GetPixelOffset(x, y);

        return sourceData.GetPixels();
    }

    public byte[] ReadRegion(int x, int y, int width, out int offset)
    {
        currentX = originX = x;
        currentY = y;

        // The fast path needs the whole run of width pixels inside one valid row; the unsigned
        // cast rejects a negative y in the same comparison as y >= Height. With Width 10,
        // ReadRegion(8, 0, 4) fails because 8 + 4 > 10, so it falls back to clamping.
        if (((x >= 0) && (x + width <= sourceData.Width) &&
            ((uint)y < (uint)sourceData.Height)))
        {
            offset = sourceData.GetPixelOffset(x, y);
            buffer = sourceData.GetPixels();
            currentOffset = offset;
            return buffer;
        }

        currentOffset = -1;

        return Next(out offset);
    }

    /// <summary>
    /// On the fast path only the offset moves and currentX stays put; nothing checks the right edge
    /// here, so callers must read no more pixels per row than the width given to ReadRegion.
    /// </summary>
    public byte[] ReadNext(out int offset)
    {
        if (currentOffset == -1)
        {
            // In clamped mode, continuing from x 8 in the example above, successive calls read x
            // 9, then 10 and 11, both clamped to 9.
            currentX++;
            return Next(out offset);
        }

        currentOffset += pitch;
        offset = currentOffset;

        return buffer;
    }

    /// <summary>
    /// Once a region has fallen to the slow path, currentOffset stays -1, so every later row is
    /// clamped and looked up per pixel even if it lies fully inside the image.
    /// </summary>
    public byte[] ReadNextRow(out int offset)
    {
        currentY++;
        currentX = originX;

        // Stepping below the last row also drops to the slow path, so the bottom row is repeated.
        if (currentOffset != -1 && (uint)currentY < (uint)sourceData.Height)
        {
            currentOffset = sourceData.GetPixelOffset(currentX, currentY);
            sourceData.GetPixels();
            offset = currentOffset;
            return buffer;
        }

        currentOffset = -1;

        return Next(out offset);
    }
}

internal sealed class ChannelBlockReader : BlockReader
{
    private byte[] m_edgeColors;

    public ChannelBlockReader(Surface surface, RgbaColor color)
        : base(surface)
    {
        m_edgeColors = new byte[4];
        m_edgeColors[0] = color.ByteRed;
        m_edgeColors[1] = color.ByteGreen;
        m_edgeColors[2] = color.ByteBlue;
        m_edgeColors[3] = color.ByteAlpha;
    }

    /// <summary>
    /// Inside the image, returns the pixel array and the current pixel's offset. Outside it,
    /// returns the four-entry edge color with offset 0, so the caller reads red, green, blue and
    /// alpha from index 0 onward.
    /// </summary>
    private byte[] ReadWithBorder(out int offset)
    {
        if ((uint)currentX < (uint)sourceData.Width && (uint)currentY < (uint)sourceData.Height)
        {
            offset = sourceData.GetPixelOffset(currentX, currentY);
            return sourceData.GetPixels();
        }

        offset = 0;

        return m_edgeColors;
    }
}

internal sealed class ClampedBlockReader : BlockReader
{
    public ClampedBlockReader(Surface surface)
        : base(surface)
    {
    }

    /// <summary>
    /// Same clamping as Next, written with unsigned comparisons: each axis moves to 0 when negative
    /// and to its last index when too large.
    /// </summary>
    private byte[] ReadClamped(out int offset)
    {
        int x = currentX;
        int y = currentY;

        if ((uint)x >= (uint)sourceData.Width)
        {
            x = x < 0 ? 0 : sourceData.Width - 1;
        }

        if ((uint)y >= (uint)sourceData.Height)
        {
            y = y < 0 ? 0 : sourceData.Height - 1;
        }

        offset = sourceData.GetPixelOffset(x, y);

        return sourceData.GetPixels();
    }
}

/// <summary>
/// Float counterpart of BlockReader over a Figure; the fast-path offset steps by PixelStride
/// instead of pitch.
/// </summary>
internal class FloatBlockReader : FloatReaderBase
{
    protected Figure sourceData;

    protected int currentX;
    protected int originX;
    protected int currentY;
    protected int stride;

    protected float[] floatBuffer;
    private int m_imageWidth;
    protected int currentOffset = -1;

    public FloatBlockReader(Figure figure)
    {
        Init(figure);
    }

    private void Init(Figure figure)
    {
        sourceData = figure;
        floatBuffer = figure.GetPixels();
        m_imageWidth = figure.Width;
        stride = figure.PixelStride();
    }

    public Figure Source
    {
        get
        {
            return sourceData;
        }
    }

    private float[] Next(out int offset)
    {
        int x;
        int y;
        x = currentX;

        if ((x >= 0) && (x < sourceData.Width))
        {
        }
        else if (x < 0)
        {
            x = 0;
        }
        else
        {
            x = sourceData.Width - 1;
        }
        //  y
        {
            y = currentY;
            if ((y >= 0) && (y < sourceData.Height))
            {
            }
            else if (y < 0)
            {
                y = 0;
            }
            else
            {
                y = sourceData.Height - 1;
            }
        }

        offset = sourceData.GetPixelOffset(x, y);

        return sourceData.GetPixels();
    }

    public float[] ReadRegion(int x, int y, int width, out int offset)
    {
        currentX = originX = x;
        currentY = y;

        if (((x >= 0) && (x + width <= sourceData.Width) &&
            ((uint)y < (uint)sourceData.Height)))
        {
            offset = sourceData.GetPixelOffset(x, y);
            floatBuffer = sourceData.GetPixels();
            currentOffset = offset;
            return floatBuffer;
        }

        currentOffset = -1;

        return Next(out offset);
    }

    public float[] ReadNext(out int offset)
    {
        if (currentOffset == -1)
        {
            currentX++;
            return Next(out offset);
        }

        currentOffset += stride;
        offset = currentOffset;

        return floatBuffer;
    }

    public float[] ReadNextRow(out int offset)
    {
        currentY++;
        currentX = originX;

        // On the new row the offset is recomputed from originX rather than derived from the
        // previous row's offset.
        if (currentOffset != -1 && (uint)currentY < (uint)sourceData.Height)
        {
            currentOffset = sourceData.GetPixelOffset(currentX, currentY);
            offset = currentOffset;
            return floatBuffer;
        }

        currentOffset = -1;

        return Next(out offset);
    }
}

internal sealed class FloatChannelBlockReader : FloatBlockReader
{
    private float[] m_edgeColors;

    public FloatChannelBlockReader(Figure figure, FloatColor color)
        : base(figure)
    {
        m_edgeColors = new float[4];
        m_edgeColors[0] = color.RedChannel;
        m_edgeColors[1] = color.GreenChannel;
        m_edgeColors[2] = color.BlueChannel;
        m_edgeColors[3] = color.AlphaChannel;
    }

    /// <summary>
    /// Out of range, returns the float edge color with offset 0 in place of a pixel, in red, green,
    /// blue, alpha order.
    /// </summary>
    private float[] ReadWithBorder(out int offset)
    {
        if ((uint)currentX < (uint)sourceData.Width && (uint)currentY < (uint)sourceData.Height)
        {
            offset = sourceData.GetPixelOffset(currentX, currentY);
            return sourceData.GetPixels();
        }

        offset = 0;

        return m_edgeColors;
    }
}
