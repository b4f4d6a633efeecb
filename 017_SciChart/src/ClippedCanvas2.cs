///<summary>
/// Provides a canvas which clips its pixel drawing operations to a viewport rectangle
///</summary>
internal class ClippedCanvas2 : Canvas4
{
    private BoundingRect _rcDestClip;

    /// <summary>The maximum alpha value</summary>
    public const byte MaxAlpha = 255;

    ///<summary>Initializes a new instance of the <see cref="ClippedCanvas2" /> class.</summary>
    public ClippedCanvas2(Figure figure) : base(figure)
    {
        // The clip region is inclusive on all four edges, so a 100x50 figure gives 0..99 by 0..49.
        _rcDestClip = new BoundingRect(0, 0, figure.Width - 1, figure.Height - 1);
    }

    /// <summary>Resizes the canvas and resets the clip region to the whole area</summary>
    public override void Resize(Figure figure)
    {
        base.Resize(figure);
        // The old clip may lie outside the new size, so it is reset to cover the whole resized
        // figure.
        _rcDestClip = new BoundingRect(0, 0, figure.Width - 1, figure.Height - 1);
    }

    /// <summary>Sets the clip region to the given rectangle if it overlaps the canvas; otherwise clips everything</summary>
    public bool TrySetViewport(int left, int top, int right, int bottom)
    {
        var viewport = new BoundingRect(left, top, right, bottom);
        // Normalize runs first so that reversed corners (right before left) still give a usable
        // rectangle.
        viewport.Normalize();

        // The normalized rectangle becomes the clip region only when UnionWith with the full
        // canvas rectangle returns true.
        if (viewport.UnionWith(new BoundingRect(0, 0, Width - 1, Height - 1)))
        {
            _rcDestClip = viewport;
            return true;
        }

        // Left greater than Right and Top greater than Bottom is the empty clip. IsInView is false
        // for every point, and every span and run test below rejects it.
        _rcDestClip.Left = 1;
        _rcDestClip.Top = 1;
        _rcDestClip.Right = 0;
        _rcDestClip.Bottom = 0;
        return false;
    }

    /// <summary>Sets the clip region either to the whole canvas or to an empty region</summary>
    /// <param name="enabled">True to allow drawing over the whole canvas, false to allow none.</param>
    public void SetClipEnabled(bool enabled)
    {
        if (enabled)
        {
            _rcDestClip.Left = 0;
            _rcDestClip.Top = 0;
            _rcDestClip.Right = Width - 1;
            _rcDestClip.Bottom = Height - 1;
        }
        else
        {
            // This is the same empty-clip encoding that TrySetViewport uses, so any point or span
            // is rejected.
            _rcDestClip.Left = 1;
            _rcDestClip.Top = 1;
            _rcDestClip.Right = 0;
            _rcDestClip.Bottom = 0;
        }
    }

    /// <summary>Sets the clip region bounds directly</summary>
    public void SetViewportBounds(int left, int top, int right, int bottom)
    {
        // The values are stored as given, with no normalizing and no check against the canvas
        // size. The caller is responsible for keeping them inside the figure.
        _rcDestClip.Left = left;
        _rcDestClip.Top = top;
        _rcDestClip.Right = right;
        _rcDestClip.Bottom = bottom;
    }

    /// <summary>Returns whether the point lies inside the clip region</summary>
    public bool IsInView(int x, int y)
    {
        // Both ends are inclusive, matching how the clip edges are stored.
        return x >= _rcDestClip.Left && y >= _rcDestClip.Top && x <= _rcDestClip.Right && y <= _rcDestClip.Bottom;
    }

    /// <summary>Returns the clip region</summary>
    public BoundingRect GetWindow()
    {
        return _rcDestClip;
    }

    private int ClipLeft()
    {
        return _rcDestClip.Left;
    }

    private int ClipTop()
    {
        return _rcDestClip.Top;
    }

    private int ClipRight()
    {
        return _rcDestClip.Right;
    }

    private int ClipBottom()
    {
        return _rcDestClip.Bottom;
    }

    /// <summary>Returns the clip region</summary>
    public BoundingRect GetWindowBounds()
    {
        return _rcDestClip;
    }

    /// <summary>Returns the left edge of the clip region</summary>
    public int LeftEdge()
    {
        return _rcDestClip.Left;
    }

    /// <summary>Returns the top edge of the clip region</summary>
    public int TopEdge()
    {
        return _rcDestClip.Top;
    }

    /// <summary>Returns the right edge of the clip region</summary>
    public int RightEdge()
    {
        return _rcDestClip.Right;
    }

    /// <summary>Returns the bottom edge of the clip region</summary>
    public int BottomEdge()
    {
        return _rcDestClip.Bottom;
    }

    ///<summary>Fills the whole canvas with the colour of the given source.</summary>
    public void FillFromSource(IColorValue source)
    {
        FloatColor color = source.ToFloatColor();
        // A zero width gives nothing to fill, so the row loop is skipped.
        if (Width != 0)
        {
            for (int y = 0; y < Height; y++)
            {
                // The base overload is called on purpose, so the fill ignores the clip region and
                // covers the full row. The third argument is the pixel count Width, not an end
                // coordinate.
                base.FillHorizontalSpan(0, y, Width, color);
            }
        }
    }

    /// <summary>Sets a row of pixel values if the start point lies inside the clip region</summary>
    public override void SetPixelRow(int x, int y, float[] values, int offset)
    {
        // Only the starting point is tested, so the rest of the row is passed to the base
        // unclipped.
        if (this.IsInView(x, y))
        {
            base.SetPixelRow(x, y, values, offset);
        }
    }

    /// <summary>
    /// Returns the colour at a specified X, Y coordinate, or the default colour outside the clip region.
    /// </summary>
    /// <param name="x">The X coordinate.</param>
    /// <param name="y">The Y coordinate.</param>
    public override FloatColor GetPixel(int x, int y)
    {
        if (!this.IsInView(x, y))
        {
            // Reads outside the clip return the default colour instead of reaching the base
            // buffer.
            return default(FloatColor);
        }
        return base.GetPixel(x, y);
    }

    /// <summary>
    /// Fills a horizontal span clipped to the clip region.
    /// </summary>
    /// <param name="x1">The staring point of the line by the X coordinate.</param>
    /// <param name="y">The Y coordinate</param>
    /// <param name="x2">The ending point of the line by the X coordinate.</param>
    /// <param name="color">The colour to draw</param>
    public override void FillHorizontalSpan(int x1, int y, int x2, FloatColor color)
    {
        // Swapping the ends first lets the rejection and clamping below assume x1 <= x2.
        if (x1 > x2)
        {
            int swap = x2;
            x2 = x1;
            x1 = swap;
        }
        // The span is dropped when it is on another row than the clip or lies wholly to one side
        // of it. This also covers the empty clip.
        if (y > this.ClipBottom() || y < this.ClipTop() || x1 > this.ClipRight() || x2 < this.ClipLeft())
        {
            return;
        }
        if (x1 < this.ClipLeft())
        {
            x1 = this.ClipLeft();
        }
        if (x2 > this.ClipRight())
        {
            x2 = this.ClipRight();
        }
        // The base fill takes a pixel count rather than an end coordinate. For x1 = 3 and x2 = 7
        // the count is 5, because both ends are inclusive.
        base.FillHorizontalSpan(x1, y, x2 - x1 + 1, color);
    }

    /// <summary>
    /// Fills a vertical span clipped to the clip region.
    /// </summary>
    /// <param name="x">The X coordinate</param>
    /// <param name="y1">The staring point of the line by the Y coordinate.</param>
    /// <param name="y2">The ending point of the line by the Y coordinate.</param>
    /// <param name="color">The colour to draw</param>
    public override void FillVerticalSpan(int x, int y1, int y2, FloatColor color)
    {
        // Swapping the ends first lets the rejection and clamping below assume y1 <= y2.
        if (y1 > y2)
        {
            int swap = y2;
            y2 = y1;
            y1 = swap;
        }
        if (x > this.ClipRight() || x < this.ClipLeft() || y1 > this.ClipBottom() || y2 < this.ClipTop())
        {
            return;
        }
        if (y1 < this.ClipTop())
        {
            y1 = this.ClipTop();
        }
        if (y2 > this.ClipBottom())
        {
            y2 = this.ClipBottom();
        }
        // The base fill takes a pixel count. For y1 = 10 and y2 = 12 the count is 3.
        base.FillVerticalSpan(x, y1, y2 - y1 + 1, color);
    }

    /// <summary>
    /// Draws a horizontal span with the given alpha, clipped to the clip region.
    /// </summary>
    public override void DrawHorizontalSpan(int x1, int y, int x2, FloatColor color, byte alpha)
    {
        if (x1 > x2)
        {
            int swap = x2;
            x2 = x1;
            x1 = swap;
        }
        if (y > this.ClipBottom() || y < this.ClipTop() || x1 > this.ClipRight() || x2 < this.ClipLeft())
        {
            return;
        }
        if (x1 < this.ClipLeft())
        {
            x1 = this.ClipLeft();
        }
        if (x2 > this.ClipRight())
        {
            x2 = this.ClipRight();
        }
        // Here the base receives the clamped end coordinate x2, not a count.
        base.DrawHorizontalSpan(x1, y, x2, color, alpha);
    }

    /// <summary>
    /// Draws a vertical span with the given alpha, clipped to the clip region.
    /// </summary>
    public override void DrawVerticalSpan(int x, int y1, int y2, FloatColor color, byte alpha)
    {
        if (y1 > y2)
        {
            int swap = y2;
            y2 = y1;
            y1 = swap;
        }
        if (x > this.ClipRight() || x < this.ClipLeft() || y1 > this.ClipBottom() || y2 < this.ClipTop())
        {
            return;
        }
        if (y1 < this.ClipTop())
        {
            y1 = this.ClipTop();
        }
        if (y2 > this.ClipBottom())
        {
            y2 = this.ClipBottom();
        }
        // Here the base receives the clamped end coordinate y2, not a count.
        base.DrawVerticalSpan(x, y1, y2, color, alpha);
    }

    /// <summary>Writes a row of bytes clipped to the clip region</summary>
    public override void WriteRowBytes(int x, int y, int count, FloatColor color, byte[] data, int offset)
    {
        if (y > this.ClipBottom() || y < this.ClipTop())
        {
            return;
        }
        // Pixels cut off on the left are also skipped in the source data, so offset advances by
        // the same amount that count shrinks. For example, x = -4 with ClipLeft = 0 gives count -
        // 4 and offset + 4.
        if (x < this.ClipLeft())
        {
            count -= this.ClipLeft() - x;
            if (count <= 0)
            {
                return;
            }
            offset += this.ClipLeft() - x;
            x = this.ClipLeft();
        }
        if (x + count > this.ClipRight())
        {
            count = this.ClipRight() - x + 1;
            if (count <= 0)
            {
                return;
            }
        }
        base.WriteRowBytes(x, y, count, color, data, offset);
    }

    /// <summary>Writes a column of bytes clipped to the clip region</summary>
    public override void WriteColumnBytes(int x, int y, int count, FloatColor color, byte[] data, int offset)
    {
        if (x > this.ClipRight() || x < this.ClipLeft())
        {
            return;
        }
        // Rows cut off at the top are skipped in the source data by the same amount.
        if (y < this.ClipTop())
        {
            count -= this.ClipTop() - y;
            if (count <= 0)
            {
                return;
            }
            offset += this.ClipTop() - y;
            y = this.ClipTop();
        }
        if (y + count > this.ClipBottom())
        {
            count = this.ClipBottom() - y + 1;
            if (count <= 0)
            {
                return;
            }
        }
        base.WriteColumnBytes(x, y, count, color, data, offset);
    }

    /// <summary>Reads a row of pixels clipped to the clip region</summary>
    public override void ReadRowPixels(int x, int y, int count, FloatColor[] pixels, int offset)
    {
        if (y > this.ClipBottom() || y < this.ClipTop())
        {
            return;
        }
        // The read starts at the clip edge, and offset advances so each pixel lands where it would
        // have gone without clipping. The leading entries of the buffer are left untouched.
        if (x < this.ClipLeft())
        {
            int skipped = this.ClipLeft() - x;
            count -= skipped;
            if (count <= 0)
            {
                return;
            }
            offset += skipped;
            x = this.ClipLeft();
        }
        if (x + count > this.ClipRight())
        {
            count = this.ClipRight() - x + 1;
            if (count <= 0)
            {
                return;
            }
        }
        base.ReadRowPixels(x, y, count, pixels, offset);
    }

    /// <summary>Reads a column of pixels clipped to the clip region</summary>
    public override void ReadColumnPixels(int x, int y, int count, FloatColor[] pixels, int offset)
    {
        if (x > this.ClipRight() || x < this.ClipLeft())
        {
            return;
        }
        if (y < this.ClipTop())
        {
            int skipped = this.ClipTop() - y;
            count -= skipped;
            if (count <= 0)
            {
                return;
            }
            offset += skipped;
            y = this.ClipTop();
        }
        if (y + count > this.ClipBottom())
        {
            count = this.ClipBottom() - y + 1;
            if (count <= 0)
            {
                return;
            }
        }
        base.ReadColumnPixels(x, y, count, pixels, offset);
    }

    /// <summary>Writes a horizontal run of pixels and alpha values clipped to the clip region</summary>
    public override void WriteRowPatches(int x, int y, int count, FloatColor[] pixels, int pixelOffset, byte[] alpha, int alphaOffset, bool useMask)
    {
        if (y > this.ClipBottom() || y < this.ClipTop())
        {
            return;
        }
        if (x < this.ClipLeft())
        {
            int skipped = this.ClipLeft() - x;
            count -= skipped;
            if (count <= 0)
            {
                return;
            }
            // The alpha buffer is optional. Its offset only moves when it is present, but it moves
            // in step with the pixel offset.
            if (alpha != null)
            {
                alphaOffset += skipped;
            }
            pixelOffset += skipped;
            x = this.ClipLeft();
        }
        // The end test is inclusive: the last index is x + count - 1. For x = 95, count = 10 and
        // ClipRight = 99, count becomes 5.
        if (x + count - 1 > this.ClipRight())
        {
            count = this.ClipRight() - x + 1;
            if (count <= 0)
            {
                return;
            }
        }
        base.WriteRowPatches(x, y, count, pixels, pixelOffset, alpha, alphaOffset, useMask);
    }

    /// <summary>Copies the whole of the given figure onto this canvas, clipped to the clip region</summary>
    public void CopyFrom(Figure source)
    {
        // Width and Height are passed as the right and bottom of the source rectangle, not Width -
        // 1 and Height - 1.
        this.CopyRegion(source, new BoundingRect(0, 0, source.Width, source.Height), 0, 0);
    }

    /// <summary>
    /// Sets a single pixel if it lies inside the canvas.
    /// </summary>
    /// <param name="x">The X coordinate</param>
    /// <param name="y">The Y coordinate</param>
    /// <param name="color">The colour to set</param>
    public override void SetPixel(int x, int y, FloatColor color)
    {
        // The uint cast turns negative coordinates into large values, so one compare per axis
        // rejects both sides. This test uses the canvas bounds, not the clip region.
        if ((uint)x < Width && (uint)y < Height)
        {
            base.SetPixel(x, y, color);
        }
    }

    /// <summary>Copies a region of the given figure onto this canvas, clipped to the clip region</summary>
    public override void CopyRegion(Figure source, BoundingRect sourceRect, int destX, int destY)
    {
        BoundingRect destRect = sourceRect;
        // The source rectangle is moved into destination space so it can be intersected with the
        // clip.
        destRect.Offset(destX, destY);
        BoundingRect clipped = default(BoundingRect);
        // The clip's edges are inclusive, so its right and bottom are raised to match sourceRect.
        BoundingRect clip = _rcDestClip;
        clip.Right++;
        clip.Bottom++;
        // Nothing is copied when the moved rectangle does not meet the clip region.
        if (clipped.TryIntersectWith(destRect, clip))
        {
            // The intersection is moved back into source coordinates, because the base call adds
            // destX and destY again.
            clipped.Offset(-destX, -destY);
            base.CopyRegion(source, clipped, destX, destY);
        }
    }

    /// <summary>Clips a destination and a source rectangle against each other and returns the size that can be copied</summary>
    public BoundingRect ClipRectangles(ref BoundingRect destRect, ref BoundingRect sourceRect, int width, int height)
    {
        var size = new BoundingRect(0, 0, 0, 0);
        BoundingRect window = this.GetWindow();
        // The window is turned into exclusive right and bottom edges, to match the width and
        // height limits applied to sourceRect.
        window.Right++;
        window.Bottom++;

        // A negative source origin moves the destination by the same amount, so pixels keep their
        // relative placement.
        if (sourceRect.Left < 0)
        {
            destRect.Left -= sourceRect.Left;
            sourceRect.Left = 0;
        }
        if (sourceRect.Top < 0)
        {
            destRect.Top -= sourceRect.Top;
            sourceRect.Top = 0;
        }
        if (sourceRect.Right > width)
        {
            sourceRect.Right = width;
        }
        if (sourceRect.Bottom > height)
        {
            sourceRect.Bottom = height;
        }
        // Cutting the destination on the left or top skips the same number of source pixels,
        // keeping the two rectangles aligned.
        if (destRect.Left < window.Left)
        {
            sourceRect.Left += window.Left - destRect.Left;
            destRect.Left = window.Left;
        }
        if (destRect.Top < window.Top)
        {
            sourceRect.Top += window.Top - destRect.Top;
            destRect.Top = window.Top;
        }
        if (destRect.Right > window.Right)
        {
            destRect.Right = window.Right;
        }
        if (destRect.Bottom > window.Bottom)
        {
            destRect.Bottom = window.Bottom;
        }

        // The copyable size is the smaller of the clipped destination and source extents, returned
        // as Right and Bottom with a zero origin. It can be zero or negative when nothing
        // overlaps.
        size.Right = destRect.Right - destRect.Left;
        size.Bottom = destRect.Bottom - destRect.Top;
        if (size.Right > sourceRect.Right - sourceRect.Left)
        {
            size.Right = sourceRect.Right - sourceRect.Left;
        }
        if (size.Bottom > sourceRect.Bottom - sourceRect.Top)
        {
            size.Bottom = sourceRect.Bottom - sourceRect.Top;
        }
        return size;
    }

    /// <summary>Writes a vertical run of pixels and alpha values clipped to the clip region</summary>
    public override void WriteColumnPatches(int x, int y, int count, FloatColor[] pixels, int pixelOffset, byte[] alpha, int alphaOffset, bool useMask)
    {
        if (x > this.ClipRight() || x < this.ClipLeft())
        {
            return;
        }
        if (y < this.ClipTop())
        {
            int skipped = this.ClipTop() - y;
            count -= skipped;
            if (count <= 0)
            {
                return;
            }
            // The alpha offset only moves when an alpha buffer is given, and it moves in step with
            // the pixel offset.
            if (alpha != null)
            {
                alphaOffset += skipped;
            }
            pixelOffset += skipped;
            y = this.ClipTop();
        }
        if (y + count > this.ClipBottom())
        {
            count = this.ClipBottom() - y + 1;
            if (count <= 0)
            {
                return;
            }
        }
        base.WriteColumnPatches(x, y, count, pixels, pixelOffset, alpha, alphaOffset, useMask);
    }
}
