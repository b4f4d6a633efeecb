// Image Data
class ImageDecoder : PixelSurface
{
    // MEMBERS
    Source source;
    /// <summary>
    /// Margin in pixels on every side of the copied image, one more than the source's radius.
    /// </summary>
    int padding;
    /// <summary>
    /// Padding shifted left by 8, that is multiplied by 256, the same scale as keyLength and
    /// keyOffset.
    /// </summary>
    int columnOffset;

    PixelSurface paddedSurface = new PixelSurface();
    /// <summary>
    /// Reused across Load calls and reallocated only when a larger image needs more bytes, so it
    /// grows but never shrinks.
    /// </summary>
    byte[] buffer;
    int bufferLength;
    int width;
    int height;
    int keyLength;
    int keyOffset;
    int rowOffset;

    // CTOR
    public ImageDecoder(Source source)
    {
        this.source = source;

        height = 0;
        width = 0;

        keyOffset = 0;
        keyLength = 0;
        rowOffset = 0;

        padding = source.GetRadius() + 1;
        columnOffset = padding << 8;
    }

    ~ImageDecoder()
    {
        if (bufferLength > 0)
        {
            buffer = null;
        }
    }

    public ImageDecoder(Source source, ImageDecoder template)
    {
        this.source = source;

        height = 0;
        width = 0;

        keyOffset = 0;
        keyLength = 0;
        rowOffset = 0;

        padding = source.GetRadius() + 1;
        columnOffset = padding << 8;

        // Delegates to Load, so this constructor also copies the template's pixels into the padded
        // buffer.
        Load(template);
    }

    // METHODS
    public void Load(Surface surface)
    {
        this.height = ArrayOps.CeilingToUInt(surface.Height);
        this.width = ArrayOps.CeilingToUInt(surface.Width);
        this.keyLength = ArrayOps.RoundToUInt(surface.Width * 256);
        // Example: a 10x4 surface with padding 3 gives keyLength 2560, keyOffset 512, rowOffset
        // 768 + 512 - 128 = 1152, then keyOffset 640.
        this.keyOffset = ArrayOps.RoundToUInt(surface.Height * 256 / 2);
        // Must run before the 128 is added to keyOffset below, since rowOffset uses the unadjusted
        // value.
        this.rowOffset = (this.columnOffset + this.keyOffset) - 128;
        this.keyOffset += 128;

        int paddedWidth = this.width + (this.padding * 2);
        int paddedHeight = this.height + (this.padding * 2);

        int bytesPerPixel = surface.Depth / 8;
        int size = paddedWidth * paddedHeight * bytesPerPixel;

        if (this.bufferLength < size)
        {
            this.bufferLength = size;
            buffer = new byte[this.bufferLength];
        }

        // The padded surface is rebound on every Load, with a row stride equal to the padded width
        // in bytes.
        paddedSurface.AttachBuffer(buffer, 0, paddedWidth, paddedHeight, paddedWidth * bytesPerPixel, surface.Depth, bytesPerPixel);

        byte[] target = paddedSurface.GetPixels();
        byte[] pixels = surface.GetPixels();

        // Copies every source pixel to the same position shifted right and down by padding,
        // leaving the margin for the next loop.
        for (int y = 0; y < this.height; y++)
        {
            for (int x = 0; x < this.width; x++)
            {
                int sourceIndex = surface.GetPixelOffset(x, y);
                int targetIndex = paddedSurface.GetPixelOffset(x + this.padding, y + this.padding);

                for (int k = 0; k < bytesPerPixel; k++)
                {
                    target[targetIndex++] = pixels[sourceIndex++];
                }
            }
        }

        // Fills the side margins with wrap-around: the first padding columns go to the right
        // margin, and the last padding columns go to the left margin.
        for (int row = 0; row < this.height; row++)
        {
            int leftSource = surface.GetPixelOffset(0, row);
            int rightTarget = paddedSurface.GetPixelOffset(this.padding + this.width, row + this.padding);
            int rightSource = surface.GetPixelOffset(this.width - this.padding, row);
            int leftTarget = paddedSurface.GetPixelOffset(0, row + this.padding);

            for (int column = 0; column < this.padding; column++)
            {
                for (int k = 0; k < bytesPerPixel; k++)
                {
                    target[rightTarget++] = pixels[leftSource++];
                    target[leftTarget++] = pixels[rightSource++];
                }
            }
        }
    }

    public int GetKeyLength()
    {
        return keyLength;
    }
    public int GetKeyOffset()
    {
        return keyOffset;
    }
    public double GetBlockCount()
    {
        return height;
    }
    public void WriteRows(RgbaColor[] colors, int offset, int x, int y)
    {
        // Load must come first: before it, keyLength is zero and the modulo throws. Example:
        // keyLength 2560, columnOffset 768, x 3000 gives 440 + 768 = 1208; a negative x keeps a
        // negative remainder.
        source.Render(paddedSurface, colors, offset, x % keyLength + columnOffset, y + rowOffset);
    }

    public Source GetSource() { return source; }
}
