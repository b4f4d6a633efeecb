/*
 * Wraps a byte array as a 2D pixel grid and provides copying, blending, line writing, trimming and
 * pattern search over it. Every pixel address goes through GetPixelOffset, which adds originOffset
 * to precomputed row and column offset tables, so a flipped (negative) stride or a sub-surface
 * that shares another buffer needs no special handling in the writers. SetGeometry and
 * AttachPixels must run in that order, because AttachPixels reads the height and stride that
 * SetGeometry stored and then rebuilds the offset tables. Colour conversion and blending are
 * handed to the GlyphPainter set by SetFormat, while plain byte copies go straight to the array.
 */
using System;

internal partial class PixelSurface : Surface, IBitmap
{
    public const int ModeNone = 0;
    public const int ModeFirst = 1;
    public const int ModeSecond = 2;
    public const int ModeThird = 3;
    /// <summary>
    /// Used both as the alpha byte written when 24-bit pixels are widened to 32-bit and as the
    /// level at which a blend becomes a plain overwrite.
    /// </summary>
    private const int OpaqueAlpha = 255;
    /// <summary>
    /// Precomputed row * stride for each row; can hold negative values after Flip, since they are
    /// added to originOffset.
    /// </summary>
    protected int[] rowOffsets;
    /// <summary>
    /// Precomputed column * bytesPerPixel for each column, so columnOffsets[0] is always zero.
    /// </summary>
    protected int[] columnOffsets;
    private byte[] pixels;
    /// <summary>
    /// Index at which the attached pixel data starts in memory, kept unchanged by Flip.
    /// </summary>
    private int baseOffset;
    /// <summary>
    /// Index of row 0's first byte; equals baseOffset for a positive stride and points at the last
    /// row in memory for a negative one.
    /// </summary>
    private int originOffset;
    private int width;
    private int height;
    private int stride;
    private int bytesPerPixel;
    private int depth;
    /// <summary>
    /// Logical placement of the surface; GetBounds, GetFullBounds and SetPixel apply it, while the
    /// raw offset-based writers ignore it.
    /// </summary>
    private Vector2 position;
    private GlyphPainter painter;
    /// <summary>
    /// Counter that only BumpRevision raises; nothing else in this class reads or resets it.
    /// </summary>
    private int revision;
    public int Revision
    {
        get
        {
            return this.revision;
        }
    }
    public void BumpRevision()
    {
        this.revision++;
    }
    public PixelSurface()
    {
        this.position = new Vector2(0.0, 0.0);
    }
    public PixelSurface(GlyphPainter format) : this()
    {
        this.SetFormat(format);
    }
    /// <summary>
    /// Deep copy: the new array has the source array's full length, so offsets computed for the
    /// source stay valid for the copy. Bytes before the source's start index are left zero.
    /// </summary>
    public PixelSurface(Surface source, GlyphPainter format) : this()
    {
        // On a fresh instance pixels is null, so the clearing path inside SetGeometry releases
        // nothing.
        this.SetGeometry(source.Width, source.Height, source.GetStride(), source.Depth, source.GetBitsPerPixel(), true);
        int start = source.GetPixelOffset(0, 0);
        byte[] sourcePixels = source.GetPixels();
        byte[] copy = new byte[sourcePixels.Length];
        ArrayOps.CopyBytes(copy, start, sourcePixels, start, sourcePixels.Length - start);
        this.AttachPixels(copy, start);
        this.SetFormat(format);
    }
    /// <summary>
    /// Same deep copy as the Surface overload, except the format is set before the pixels are
    /// attached.
    /// </summary>
    public PixelSurface(PixelSurface other) : this()
    {
        this.SetGeometry(other.Width, other.Height, other.GetStride(), other.Depth, other.GetBitsPerPixel(), true);
        this.SetFormat(other.GetFormat());
        int start = other.GetPixelOffset(0, 0);
        byte[] sourcePixels = other.GetPixels();
        byte[] copy = new byte[sourcePixels.Length];
        ArrayOps.CopyBytes(copy, start, sourcePixels, start, sourcePixels.Length - start);
        this.AttachPixels(copy, start);
    }
    /// <summary>
    /// Stride is derived with no row padding, for example 100 pixels at 24 bits give 100 * 3 = 300
    /// bytes per row.
    /// </summary>
    public PixelSurface(int newWidth, int newHeight, int newDepth, GlyphPainter format) : this()
    {
        this.Allocate(newWidth, newHeight, newWidth * (newDepth / 8), newDepth);
        this.SetFormat(format);
    }
    /// <summary>
    /// Allocate reuses and zeroes the existing array when the geometry and byte length match, and
    /// otherwise allocates a fresh one.
    /// </summary>
    public void Reinitialize(int newWidth, int newHeight, int newDepth, GlyphPainter format)
    {
        this.Allocate(newWidth, newHeight, newWidth * (newDepth / 8), newDepth);
        this.SetFormat(format);
    }
    /// <summary>
    /// Builds a view with a different per-pixel layout over a copy of the source bytes. For
    /// example, with newBytesPerPixel 4, newDepth 8 and byteOffset 3, each pixel reads only the
    /// fourth byte of each 4-byte source pixel.
    /// </summary>
    public PixelSurface(Surface source, GlyphPainter format, int newBytesPerPixel, int byteOffset, int newDepth) : this()
    {
        this.SetGeometry(source.Width, source.Height, source.GetStride(), newDepth, newBytesPerPixel, true);
        int start = source.GetPixelOffset(0, 0);
        byte[] sourcePixels = source.GetPixels();
        byte[] copy = new byte[sourcePixels.Length];
        ArrayOps.CopyBytes(copy, start, sourcePixels, start, sourcePixels.Length - start);
        this.AttachPixels(copy, start + byteOffset);
        this.SetFormat(format);
    }
    /// <summary>
    /// The result shares the source's array and stride instead of copying, so writes through the
    /// sub-surface change the source.
    /// </summary>
    public static PixelSurface CreateSubSurface(Surface source, Bounds area)
    {
        PixelSurface result = new PixelSurface();
        // Rejects areas that reach outside the source or have zero or negative width or height,
        // before any offset is computed.
        if (area.MinX < 0.0 || area.MinY < 0.0 || area.MaxX > source.Width || area.MaxY > source.Height || area.MinX >= area.MaxX || area.MinY >= area.MaxY)
        {
            throw new System.ArgumentException(ResourceStore.GetString(21486));
        }
        int left = System.Math.Max(0, (int)System.Math.Floor(area.MinX));
        int top = System.Math.Max(0, (int)System.Math.Floor(area.MinY));
        // Clamping against the remaining width and height keeps the last row and column inside the
        // source.
        int subWidth = System.Math.Min(source.Width - left, (int)area.Width);
        int subHeight = System.Math.Min(source.Height - top, (int)area.Height);
        int start = source.GetPixelOffset(left, top);
        result.AttachBuffer(source.GetPixels(), start, subWidth, subHeight, source.GetStride(), source.Depth, source.GetBitsPerPixel());
        result.SetFormat(source.GetFormat());
        return result;
    }
    /// <summary>
    /// Dropping the old buffer first makes SetGeometry's clear flag unnecessary; the caller's array
    /// is then attached by reference.
    /// </summary>
    public void AttachBuffer(byte[] buffer, int start, int newWidth, int newHeight, int newStride, int newDepth, int newBytesPerPixel)
    {
        this.pixels = null;
        this.SetGeometry(newWidth, newHeight, newStride, newDepth, newBytesPerPixel, false);
        this.AttachPixels(buffer, start);
    }
    /// <summary>
    /// The source's array is attached by reference, not copied, so both surfaces see each other's
    /// writes.
    /// </summary>
    public void CopyFromSource(Surface source, GlyphPainter format, int newBytesPerPixel, int byteOffset, int newDepth)
    {
        this.SetGeometry(source.Width, source.Height, source.GetStride(), newDepth, newBytesPerPixel, false);
        int start = source.GetPixelOffset(0, 0);
        byte[] sourcePixels = source.GetPixels();
        this.AttachPixels(sourcePixels, start + byteOffset);
        this.SetFormat(format);
    }
    public void CopyFromSurface(Surface source, GlyphPainter format)
    {
        this.CopyFromSource(source, format, source.GetBitsPerPixel(), 0, source.Depth);
    }
    /// <summary>
    /// Any previous buffer and geometry are discarded before the arguments are checked, so the
    /// surface is left cleared if this throws or returns false.
    /// </summary>
    public bool TryCopyRegion(Surface source, int left, int top, int right, int bottom)
    {
        this.pixels = null;
        this.Clear();
        if (top > bottom)
        {
            throw new System.Exception(ResourceStore.GetString(21411));
        }
        if (left > right)
        {
            throw new System.Exception(ResourceStore.GetString(21411));
        }
        BoundingRect region = new BoundingRect(left, top, right, bottom);
        if (region.UnionWith(new BoundingRect(0, 0, source.Width - 1, source.Height - 1)))
        {
            // The source stride is kept, so the region's rows are read in place from the source
            // array.
            this.SetGeometry(region.Width, region.Height, source.GetStride(), source.Depth, source.GetBitsPerPixel(), false);
            int start = source.GetPixelOffset(region.Left, region.Top);
            byte[] sourcePixels = source.GetPixels();
            this.AttachPixels(sourcePixels, start);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Despite its name, this writes only the fourth byte of each pixel (the alpha slot in 32-bit
    /// layouts). Each row is walked from its own row offset, so padded strides are respected.
    /// </summary>
    public void FillBytes(byte value)
    {
        // Only 32-bit surfaces are accepted, because the write below addresses the fourth byte of
        // each 4-byte pixel.
        if (this.Depth != 32)
        {
            throw new System.Exception(ResourceStore.GetString(21359) + this.Depth + ResourceStore.GetString(21298));
        }
        int count = this.Width;
        byte[] buffer = this.GetPixels();
        for (int y = 0; y < this.Height; y++)
        {
            // Starting each row from its own offset skips any stride padding and follows the row
            // order after Flip.
            int start = this.GetRowOffset(y);
            for (int i = 0; i < count; i++)
            {
                buffer[start + i * 4 + 3] = value;
            }
        }
    }
    /// <summary>
    /// Only acts when a buffer exists; it then resets the geometry to an empty 32-bit layout with 4
    /// bytes per pixel.
    /// </summary>
    private void Release()
    {
        if (this.pixels != null)
        {
            this.pixels = null;
            // Because pixels is already null here, ResetBuffer's nested Release call does nothing.
            this.SetGeometry(0, 0, 0, 32, 4, true);
        }
    }
    /// <summary>
    /// Width and height must be at least 1, depth must be 8, 24 or 32, and stride must cover width
    /// * depth / 8 bytes.
    /// </summary>
    public void Allocate(int newWidth, int newHeight, int newStride, int newDepth)
    {
        if (newWidth < 1)
        {
            throw new System.ArgumentOutOfRangeException(ResourceStore.GetString(21300));
        }
        if (newHeight < 1)
        {
            throw new System.ArgumentOutOfRangeException(ResourceStore.GetString(21300));
        }
        if (newDepth != 32 && newDepth != 24 && newDepth != 8)
        {
            throw new System.Exception(ResourceStore.GetString(21729));
        }
        if (newStride < newWidth * (newDepth / 8))
        {
            throw new System.Exception(ResourceStore.GetString(21757));
        }
        this.SetGeometry(newWidth, newHeight, newStride, newDepth, newDepth / 8, true);
        // A new array is made only when the byte count changes; otherwise the array zeroed by
        // SetGeometry's clear step is reused.
        if (this.pixels == null || this.pixels.Length != this.stride * this.height)
        {
            this.pixels = new byte[this.stride * this.height];
            this.BuildOffsetTables();
        }
        if (this.rowOffsets.Length != newHeight || this.columnOffsets.Length != newWidth)
        {
            throw new System.Exception(ResourceStore.GetString(21692));
        }
    }
    /// <summary>
    /// The returned renderer draws into this surface, with its output rectangle covering the whole
    /// pixel area.
    /// </summary>
    public CanvasBase CreateEditor()
    {
        PixelSurface.Renderer renderer = new PixelSurface.Renderer(this);
        renderer.Output.SetRect(0.0, 0.0, this.Width, this.Height);
        return renderer;
    }
    public void DrawSurface(Surface source)
    {
        this.DrawSurface(source, source.GetBounds(), 0, 0);
    }
    /// <summary>
    /// The region is given in source coordinates; dx and dy move it into this surface, and both
    /// surfaces' bounds origins are subtracted to turn it into pixel indices.
    /// </summary>
    protected void BlendRegion(Surface source, BoundingRect region, int dx, int dy)
    {
        // Both surfaces must be tightly packed, so that a row's pixels form one contiguous run of
        // region.Width * bytes-per-pixel bytes.
        if (this.GetBitsPerPixel() != this.Depth / 8)
        {
            throw new System.Exception(ResourceStore.GetString(21592));
        }
        if (source.GetBitsPerPixel() != source.Depth / 8)
        {
            throw new System.Exception(ResourceStore.GetString(21592));
        }
        BoundingRect sourceBounds = source.GetBounds();
        BoundingRect targetBounds = this.GetBounds();
        // With equal depths each row is a single byte copy, and the source and target rows advance
        // by their own strides.
        if (this.Depth == source.Depth)
        {
            int rowBytes = region.Width * this.GetBitsPerPixel();
            int sourceOffset = source.GetPixelOffset(region.Left - sourceBounds.Left, region.Top - sourceBounds.Top);
            byte[] sourcePixels = source.GetPixels();
            int targetOffset;
            byte[] target = this.GetPixelsAt(region.Left + dx - targetBounds.Left, region.Top + dy - targetBounds.Top, out targetOffset);
            for (int row = 0; row < region.Height; row++)
            {
                ArrayOps.CopyBytesSafe(target, targetOffset, sourcePixels, sourceOffset, rowBytes);
                sourceOffset += source.GetStride();
                targetOffset += this.GetStride();
            }
            return;
        }
        // Widening from 24 to 32 bits copies three bytes per pixel and writes OpaqueAlpha as the
        // fourth.
        if (source.Depth == 24 && this.Depth == 32)
        {
            int count = region.Width;
            for (int row = 0; row < region.Height; row++)
            {
                int sourceOffset = source.GetPixelOffset(region.Left - sourceBounds.Left, region.Top + row - sourceBounds.Top);
                byte[] sourcePixels = source.GetPixels();
                int targetOffset;
                byte[] target = this.GetPixelsAt(region.Left + dx - targetBounds.Left, region.Top + row + dy - targetBounds.Top, out targetOffset);
                for (int i = 0; i < count; i++)
                {
                    target[targetOffset++] = sourcePixels[sourceOffset++];
                    target[targetOffset++] = sourcePixels[sourceOffset++];
                    target[targetOffset++] = sourcePixels[sourceOffset++];
                    target[targetOffset++] = OpaqueAlpha;
                }
            }
            return;
        }
        // Any other depth pairing, such as 32 to 24 or any 8-bit mix, is not converted.
        throw new System.NotImplementedException(ResourceStore.GetString(21521) + source.Depth + ResourceStore.GetString(21990) + this.Depth + ResourceStore.GetString(21997));
    }
    /// <summary>
    /// The area is clipped to the source bounds, shifted by dx and dy, clipped to this surface's
    /// bounds and shifted back. For example, area (0,0,100,100) on a 50x50 source with dx 30 into a
    /// 60x60 target becomes (30,0,60,50) in target space, so BlendRegion gets (0,0,30,50).
    /// </summary>
    public void DrawSurface(Surface source, BoundingRect area, int dx, int dy)
    {
        BoundingRect sourceBounds = source.GetBounds();
        BoundingRect clipped = default(BoundingRect);
        // Returning when the clip fails leaves the target untouched if the area misses the source
        // entirely.
        if (!clipped.TryIntersectWith(area, sourceBounds))
        {
            return;
        }
        clipped.Offset(dx, dy);
        BoundingRect ownBounds = this.GetBounds();
        BoundingRect visible = default(BoundingRect);
        if (!visible.TryIntersectWith(clipped, ownBounds))
        {
            return;
        }
        visible.Offset(-dx, -dy);
        this.BlendRegion(source, visible, dx, dy);
    }
    public Vector2 Offset
    {
        get
        {
            return this.position;
        }
        set
        {
            this.position = value;
        }
    }
    public int Width
    {
        get
        {
            return this.width;
        }
    }
    public int Height
    {
        get
        {
            return this.height;
        }
    }
    public int GetStride()
    {
        return this.stride;
    }
    public int GetAbsoluteStride()
    {
        return System.Math.Abs(this.stride);
    }
    public int GetBitsPerPixel()
    {
        return this.bytesPerPixel;
    }
    public int Depth
    {
        get
        {
            return this.depth;
        }
    }
    /// <summary>
    /// The rectangle is placed at minus the offset. For example, offset (10,5) on a 100x50 surface
    /// gives (-10,-5,90,45), the opposite sign to GetFullBounds.
    /// </summary>
    public virtual BoundingRect GetBounds()
    {
        return new BoundingRect(-(int)this.position.X, -(int)this.position.Y, this.Width - (int)this.position.X, this.Height - (int)this.position.Y);
    }
    public GlyphPainter GetFormat()
    {
        return this.painter;
    }
    public void SetFormat(GlyphPainter format)
    {
        // A depth of 0 means no geometry yet, so any format is accepted; after that the format's
        // Stride must equal the surface depth.
        if (this.Depth != 0 && format != null && format.Stride != this.Depth)
        {
            throw new System.NotSupportedException(ResourceStore.GetString(22009));
        }
        this.painter = format;
    }
    /// <summary>
    /// Must run again whenever width, height, stride or bytesPerPixel change, because
    /// GetPixelOffset reads only these tables.
    /// </summary>
    private void BuildOffsetTables()
    {
        this.rowOffsets = new int[this.height];
        for (int row = 0; row < this.height; row++)
        {
            this.rowOffsets[row] = row * this.stride;
        }
        this.columnOffsets = new int[this.width];
        for (int column = 0; column < this.width; column++)
        {
            this.columnOffsets[column] = column * this.bytesPerPixel;
        }
    }
    /// <summary>
    /// Negating the stride reverses row order without moving bytes. For example, with height 3,
    /// stride 40 and baseOffset 0, the stride becomes -40 and originOffset becomes 80, so row 0
    /// maps to bytes 80 onward and row 2 maps to byte 0.
    /// </summary>
    public void Flip()
    {
        this.stride *= -1;
        this.originOffset = this.baseOffset;
        if (this.stride < 0)
        {
            this.originOffset = -((this.height - 1) * this.stride) + this.baseOffset;
        }
        this.BuildOffsetTables();
    }
    /// <summary>
    /// Height and stride must already be set, because the length check and the origin calculation
    /// read them.
    /// </summary>
    public void AttachPixels(byte[] buffer, int start)
    {
        if (buffer.Length < this.height * this.stride)
        {
            throw new System.Exception(ResourceStore.GetString(21937));
        }
        this.pixels = buffer;
        this.originOffset = start;
        this.baseOffset = start;
        // For a negative stride, originOffset is moved to the last row in memory so that row 0 and
        // the row offsets still count from it.
        if (this.stride < 0)
        {
            this.originOffset -= (this.height - 1) * this.stride;
        }
        this.BuildOffsetTables();
    }
    /// <summary>
    /// When the geometry matches and a buffer exists, the existing bytes are zeroed in place; any
    /// change drops the buffer so that Allocate makes a new one.
    /// </summary>
    private void ResetBuffer(int newWidth, int newHeight, int newStride, int newDepth, int newBytesPerPixel)
    {
        if (this.width != newWidth || this.height != newHeight || this.stride != newStride || this.depth != newDepth || this.bytesPerPixel != newBytesPerPixel || this.pixels == null)
        {
            this.Release();
            return;
        }
        for (int i = 0; i < this.pixels.Length; i++)
        {
            this.pixels[i] = 0;
        }
    }
    /// <summary>
    /// With clear set, ResetBuffer runs before the new values are stored, so it compares the old
    /// geometry against the new one.
    /// </summary>
    private void SetGeometry(int newWidth, int newHeight, int newStride, int newDepth, int newBytesPerPixel, bool clear)
    {
        if (clear)
        {
            this.ResetBuffer(newWidth, newHeight, newStride, newDepth, newBytesPerPixel);
        }
        this.width = newWidth;
        this.height = newHeight;
        this.stride = newStride;
        this.depth = newDepth;
        // Bytes per pixel may exceed depth / 8 for padded pixels, but not 4, and stride must still
        // cover a full row.
        if (newBytesPerPixel > 4)
        {
            throw new System.Exception(ResourceStore.GetString(21886));
        }
        if (newBytesPerPixel < newDepth / 8)
        {
            throw new System.Exception(ResourceStore.GetString(21770));
        }
        this.bytesPerPixel = newBytesPerPixel;
        if (newStride < newBytesPerPixel * newWidth)
        {
            throw new System.Exception(ResourceStore.GetString(22224));
        }
    }
    /// <summary>
    /// Depth and the offset tables are kept, so GetPixelOffset must not be used until a new
    /// geometry and buffer are attached.
    /// </summary>
    public void Clear()
    {
        this.pixels = null;
        this.width = (this.height = (this.stride = (this.bytesPerPixel = 0)));
    }
    public byte[] GetPixels()
    {
        return this.pixels;
    }
    /// <summary>
    /// Returns the start of the data in memory, which differs from row 0's start after a flip.
    /// </summary>
    public byte[] GetPixelsWithOffset(out int start)
    {
        start = this.baseOffset;
        return this.pixels;
    }
    public byte[] GetRowPixels(int row, out int start)
    {
        start = this.originOffset + this.rowOffsets[row];
        return this.pixels;
    }
    public byte[] GetPixelsAt(int x, int y, out int start)
    {
        start = this.GetPixelOffset(x, y);
        return this.pixels;
    }
    public RgbaColor GetColor(int x, int y)
    {
        return this.painter.ReadPixel(this.pixels, this.GetPixelOffset(x, y));
    }
    /// <summary>
    /// Because columnOffsets[0] is zero, this is the start of the given row, and it needs a width
    /// of at least 1.
    /// </summary>
    public int GetRowOffset(int row)
    {
        return this.originOffset + this.rowOffsets[row] + this.columnOffsets[0];
    }
    /// <summary>
    /// Coordinates are raw pixel indices from row 0 and column 0; position is not applied here.
    /// </summary>
    public int GetPixelOffset(int x, int y)
    {
        return this.originOffset + this.rowOffsets[y] + this.columnOffsets[x];
    }
    /// <summary>
    /// Unlike the other writers, this one takes coordinates in offset space and subtracts position
    /// before addressing.
    /// </summary>
    public void SetPixel(int x, int y, RgbaColor color)
    {
        x -= (int)this.position.X;
        y -= (int)this.position.Y;
        this.painter.WritePixelRun(this.GetPixels(), this.GetPixelOffset(x, y), color, 1);
    }
    public void BlendPixel(int x, int y, int count, RgbaColor color)
    {
        int start;
        byte[] buffer = this.GetPixelsAt(x, y, out start);
        this.painter.WritePixelRun(buffer, start, color, count);
    }
    /// <summary>
    /// Covers x1 through x2 inclusive, so x2 must be at least x1, because the do-while writes once
    /// before testing. Coverage scales alpha as alpha * (coverage + 1) &gt;&gt; 8: alpha 255 with
    /// coverage 255 gives 255, a plain overwrite, while coverage 127 gives 127, a blend.
    /// </summary>
    public void FillLine(int x1, int y, int x2, RgbaColor color, byte coverage)
    {
        byte alpha = color.ByteAlpha;
        // A fully transparent colour writes nothing.
        if (alpha != 0)
        {
            int count = x2 - x1 + 1;
            int start;
            byte[] buffer = this.GetPixelsAt(x1, y, out start);
            int blended = color.ByteAlpha * (coverage + 1) >> 8;
            if (blended == OpaqueAlpha)
            {
                this.painter.WritePixelRun(buffer, start, color, count);
                return;
            }
            do
            {
                this.painter.BlendPixelInto(buffer, start, new RgbaColor(color.ByteRed, color.ByteGreen, color.ByteBlue, blended));
                start += this.bytesPerPixel;
            }
            while (--count != 0);
        }
    }
    /// <summary>
    /// Each pixel's alpha is scaled by its own mask byte. For example, alpha 200 with mask 255
    /// gives 200 * 256 &gt;&gt; 8 = 200, and only a result of exactly 255 takes the overwrite path.
    /// </summary>
    public void BlendLine(int x, int y, int count, RgbaColor color, byte[] mask, int maskIndex)
    {
        byte alpha = color.ByteAlpha;
        if (alpha != 0)
        {
            int start;
            byte[] buffer = this.GetPixelsAt(x, y, out start);
            do
            {
                int blended = alpha * (mask[maskIndex] + 1) >> 8;
                if (blended == OpaqueAlpha)
                {
                    this.painter.WritePixelRun(buffer, start, color, 1);
                }
                else
                {
                    this.painter.BlendPixelInto(buffer, start, new RgbaColor(color.ByteRed, color.ByteGreen, color.ByteBlue, blended));
                }
                start += this.bytesPerPixel;
                maskIndex++;
            }
            while (--count != 0);
        }
    }
    /// <summary>
    /// The vertical counterpart of BlendLine: it advances by the signed stride for count rows,
    /// taking one mask byte per row.
    /// </summary>
    public void BlendSpan(int x, int y, int count, RgbaColor color, byte[] mask, int maskIndex)
    {
        byte alpha = color.ByteAlpha;
        if (alpha != 0)
        {
            int rowStride = this.GetStride();
            int start = this.GetPixelOffset(x, y);
            do
            {
                byte savedAlpha = color.ByteAlpha;
                // Alpha is scaled in place and restored after each write, so every row scales the
                // original alpha rather than the previous row's result.
                color.ByteAlpha = (byte)(color.ByteAlpha * (mask[maskIndex++] + 1) >> 8);
                if (color.ByteAlpha == OpaqueAlpha)
                {
                    this.painter.WritePixelRun(this.pixels, start, color, 1);
                }
                else
                {
                    this.painter.BlendPixelInto(this.pixels, start, color);
                }
                start += rowStride;
                color.ByteAlpha = savedAlpha;
            }
            while (--count != 0);
        }
    }
    /// <summary>
    /// Writes count colours left to right starting from colorIndex; count must be at least 1.
    /// </summary>
    public void WriteColors(int x, int y, int count, RgbaColor[] colors, int colorIndex)
    {
        int start = this.GetPixelOffset(x, y);
        do
        {
            this.painter.WritePixelRun(this.pixels, start, colors[colorIndex], 1);
            colorIndex++;
            start += this.bytesPerPixel;
        }
        while (--count != 0);
    }
    /// <summary>
    /// Same as WriteColors, but it steps down one row per colour using the signed stride.
    /// </summary>
    public void WriteColorRange(int x, int y, int count, RgbaColor[] colors, int colorIndex)
    {
        int start = this.GetPixelOffset(x, y);
        do
        {
            this.painter.WritePixelRun(this.pixels, start, colors[colorIndex], 1);
            colorIndex++;
            start += this.stride;
        }
        while (--count != 0);
    }
    /// <summary>
    /// Hands the whole row, including the mask handling, to the painter in a single call.
    /// </summary>
    public void WriteRows(int x, int y, int count, RgbaColor[] colors, int colorIndex, byte[] mask, int maskIndex, bool singleMask)
    {
        int start = this.GetPixelOffset(x, y);
        this.painter.BlendRow(this.pixels, start, colors, colorIndex, mask, maskIndex, singleMask, count);
    }
    public void BlendRows(int x, int y, int count, RgbaColor[] colors, int colorIndex, byte[] mask, int maskIndex, bool singleMask)
    {
        int start = this.GetPixelOffset(x, y);
        // Like BlendSpan, this steps by the signed stride, so on a flipped surface it moves
        // down in rows rather than down in memory.
        int rowStride = this.GetStride();
        // With a per-row mask, each row uses its own mask byte; with a single mask, the value at
        // maskIndex applies to every row.
        if (!singleMask)
        {
            do
            {
                BlockWriter.WriteScrambled(this.painter, this.pixels, start, colors[colorIndex], mask[maskIndex++]);
                start += rowStride;
                colorIndex++;
            }
            while (--count != 0);
            return;
        }
        // A single fully opaque mask skips the masked write and uses the block writer for every
        // row.
        if (mask[maskIndex] == OpaqueAlpha)
        {
            do
            {
                BlockWriter.WriteBlock(this.painter, this.pixels, start, colors[colorIndex]);
                start += rowStride;
                colorIndex++;
            }
            while (--count != 0);
            return;
        }
        do
        {
            BlockWriter.WriteScrambled(this.painter, this.pixels, start, colors[colorIndex], mask[maskIndex]);
            start += rowStride;
            colorIndex++;
        }
        while (--count != 0);
    }
    /// <summary>
    /// A pixel counts as content if any channel read back through the format is non-zero.
    /// </summary>
    private bool HasContent(int x, int y)
    {
        RgbaColor color = this.GetFormat().ReadPixel(this.pixels, this.GetPixelOffset(x, y));
        return color.Alpha != 0 || color.Red2 != 0 || color.Green != 0 || color.Blue2 != 0;
    }
    /// <summary>
    /// Four scans find the first non-empty row from the top and from the bottom, and the first
    /// non-empty column from the left and from the right; loops are ended by moving their counters
    /// past the limits. Right and bottom are exclusive, so content only at (3,2) and (7,5) gives
    /// Left 3, Top 2, Right 8, Bottom 6.
    /// </summary>
    public void FindBounds(out BoundingRect bounds)
    {
        bounds = new BoundingRect(0, 0, this.Width, this.Height);
        bool found = false;
        for (int y = 0; y < this.height; y++)
        {
            for (int x = 0; x < this.width; x++)
            {
                if (this.HasContent(x, y))
                {
                    bounds.Top = y;
                    y = this.height;
                    x = this.width;
                    found = true;
                }
            }
        }
        // A blank surface produces an all-zero rectangle, which ResizeToBounds treats as having no
        // content.
        if (!found)
        {
            bounds.Reset(0, 0, 0, 0);
            return;
        }
        for (int y = this.height - 1; y >= 0; y--)
        {
            for (int x = 0; x < this.width; x++)
            {
                if (this.HasContent(x, y))
                {
                    bounds.Bottom = y + 1;
                    y = -1;
                    x = this.width;
                }
            }
        }
        for (int x = 0; x < this.width; x++)
        {
            for (int y = 0; y < this.height; y++)
            {
                if (this.HasContent(x, y))
                {
                    bounds.Left = x;
                    y = this.height;
                    x = this.width;
                }
            }
        }
        for (int x = this.width - 1; x >= 0; x--)
        {
            for (int y = 0; y < this.height; y++)
            {
                if (this.HasContent(x, y))
                {
                    bounds.Right = x + 1;
                    y = this.height;
                    x = -1;
                }
            }
        }
    }
    /// <summary>
    /// Offset is zeroed while trimming because CopyRegionFrom subtracts the source offset when
    /// placing pixels. The trimmed result is then copied back, and the offset is moved by the
    /// trimmed margin, so content found at left 3 and top 2 with a saved offset of (0,0) ends up at
    /// offset (-3,-2).
    /// </summary>
    public void ResizeToBounds()
    {
        Vector2 savedOffset = this.Offset;
        this.Offset = new Vector2(0.0, 0.0);
        BoundingRect bounds;
        this.FindBounds(out bounds);
        if (bounds.Width == this.Width && bounds.Height == this.Height)
        {
            this.Offset = savedOffset;
            return;
        }
        // A zero-width result means no pixel had content, so the buffer is released instead.
        if (bounds.Width > 0)
        {
            PixelSurface trimmed = new PixelSurface();
            trimmed.CopyRegionFrom(this, bounds);
            this.AdoptFrom(trimmed);
            this.Offset = new Vector2(-bounds.Left + savedOffset.X, -bounds.Top + savedOffset.Y);
            return;
        }
        this.Release();
    }
    /// <summary>
    /// Equality means the same content at zero tolerance; two null references are equal, and one
    /// null is not equal to a surface.
    /// </summary>
    public static bool operator ==(PixelSurface left, PixelSurface right)
    {
        if ((object)left != null && (object)right != null)
        {
            return left.IsSameContent(right, 0);
        }
        return (object)left == null && (object)right == null;
    }
    public static bool operator !=(PixelSurface left, PixelSurface right)
    {
        return !(left == right);
    }
    public override bool Equals(object obj)
    {
        // Only exactly PixelSurface instances compare equal here; derived types are rejected by
        // the type check.
        return obj != null && obj.GetType() == typeof(PixelSurface) && this == (PixelSurface)obj;
    }
    /// <summary>
    /// Geometry, stride and position must match before any bytes are compared. Only depth / 8 bytes
    /// per pixel are compared, so padding bytes are ignored, and a byte passes when it lies within
    /// tolerance of the other: tolerance 2 against 100 accepts 98 to 102.
    /// </summary>
    public bool IsSameContent(PixelSurface other, int tolerance = 0)
    {
        if (this.Width != other.Width || this.Height != other.Height || this.Depth != other.Depth || this.GetStride() != other.GetStride() || this.position != other.position)
        {
            return false;
        }
        int bytes = this.Depth / 8;
        int step = this.GetBitsPerPixel();
        int otherStep = other.GetBitsPerPixel();
        byte[] ownPixels = this.GetPixels();
        byte[] otherPixels = other.GetPixels();
        for (int y = 0; y < this.Height; y++)
        {
            int ownOffset = this.GetRowOffset(y);
            int otherOffset = other.GetRowOffset(y);
            for (int x = 0; x < this.Width; x++)
            {
                for (int i = 0; i < bytes; i++)
                {
                    byte value = ownPixels[ownOffset + i];
                    byte expected = otherPixels[otherOffset + i];
                    if (value < expected - tolerance || value > expected + tolerance)
                    {
                        return false;
                    }
                }
                ownOffset += step;
                otherOffset += otherStep;
            }
        }
        return true;
    }
    public bool FindMatch(PixelSurface pattern, int tolerance = 0)
    {
        int x;
        int y;
        return this.FindMatch(pattern, out x, out y, tolerance);
    }
    /// <summary>
    /// Scans every top-left placement, row by row, and returns at the first one where every
    /// compared byte is within tolerance; x and y then hold that placement.
    /// </summary>
    public bool FindMatch(PixelSurface pattern, out int x, out int y, int tolerance = 0)
    {
        x = 0;
        y = 0;
        if (this.Width < pattern.Width || this.Height < pattern.Height || this.Depth != pattern.Depth)
        {
            return false;
        }
        int bytes = this.Depth / 8;
        int step = this.GetBitsPerPixel();
        int patternStep = pattern.GetBitsPerPixel();
        byte[] ownPixels = this.GetPixels();
        byte[] patternPixels = pattern.GetPixels();
        for (y = 0; y <= this.Height - pattern.Height; y++)
        {
            for (x = 0; x <= this.Width - pattern.Width; x++)
            {
                bool mismatch = false;
                for (int row = 0; row < pattern.Height; row++)
                {
                    int ownOffset = this.GetPixelOffset(x, y + row);
                    int patternOffset = pattern.GetRowOffset(row);
                    for (int column = 0; column < pattern.Width; column++)
                    {
                        for (int i = 0; i < bytes; i++)
                        {
                            byte value = ownPixels[ownOffset + i];
                            byte expected = patternPixels[patternOffset + i];
                            // On a mismatch all three inner loop counters are pushed past their
                            // limits, ending the comparison of this placement early.
                            if (value < expected - tolerance || value > expected + tolerance)
                            {
                                mismatch = true;
                                i = bytes;
                                column = pattern.Width;
                                row = pattern.Height;
                            }
                        }
                        ownOffset += step;
                        patternOffset += patternStep;
                    }
                }
                if (!mismatch)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the smallest sum of squared byte differences over all placements, and sets location
    /// to the first placement that reaches it. For example, byte differences of 3 and 4 give 9 + 16
    /// = 25. If the pattern cannot fit, it returns double.MaxValue.
    /// </summary>
    public double ComputeMinDifference(PixelSurface pattern, out Vector2 location)
    {
        location = Vector2.Zero;
        double best = double.MaxValue;
        if (this.Width < pattern.Width || this.Height < pattern.Height || this.Depth != pattern.Depth)
        {
            return best;
        }
        int bytes = this.Depth / 8;
        int step = this.GetBitsPerPixel();
        int patternStep = pattern.GetBitsPerPixel();
        byte[] ownPixels = this.GetPixels();
        byte[] patternPixels = pattern.GetPixels();
        for (int y = 0; y <= this.Height - pattern.Height; y++)
        {
            for (int x = 0; x <= this.Width - pattern.Width; x++)
            {
                double sum = 0.0;
                for (int row = 0; row < pattern.Height; row++)
                {
                    int ownOffset = this.GetPixelOffset(x, y + row);
                    int patternOffset = pattern.GetRowOffset(row);
                    for (int column = 0; column < pattern.Width; column++)
                    {
                        for (int i = 0; i < bytes; i++)
                        {
                            int difference = ownPixels[ownOffset + i] - patternPixels[patternOffset + i];
                            sum += difference * difference;
                        }
                        ownOffset += step;
                        patternOffset += patternStep;
                    }
                    // Once a partial sum already exceeds the best so far, the remaining rows
                    // cannot lower it, so they are skipped.
                    if (sum > best)
                    {
                        row = pattern.Height;
                    }
                }
                if (sum < best)
                {
                    location = new Vector2(x, y);
                    best = sum;
                }
            }
        }
        return best;
    }
    public override int GetHashCode()
    {
        // The hash is based on which array is used and the attachment offsets, not on the pixel
        // values.
        return this.pixels.GetHashCode() ^ this.baseOffset.GetHashCode() ^ this.originOffset.GetHashCode();
    }
    /// <summary>
    /// The rectangle is placed at plus the offset. For example, offset (10,5) on a 100x50 surface
    /// gives (10,5,110,55).
    /// </summary>
    public BoundingRect GetFullBounds()
    {
        BoundingRect result = new BoundingRect(0, 0, this.Width, this.Height);
        result.Offset((int)this.Offset.X, (int)this.Offset.Y);
        return result;
    }
    /// <summary>
    /// Copies the source's whole area into a buffer owned by this surface and takes over its
    /// offset.
    /// </summary>
    private void AdoptFrom(PixelSurface source)
    {
        BoundingRect bounds = source.GetFullBounds();
        this.CopyRegionFrom(source, bounds);
        this.Offset = source.Offset;
    }
    /// <summary>
    /// Source and target must be different objects, because this surface's buffer is released
    /// before the source is painted into it.
    /// </summary>
    private void CopyRegionFrom(PixelSurface source, BoundingRect region)
    {
        if (source == this)
        {
            throw new System.Exception(ResourceStore.GetString(22126));
        }
        this.Release();
        // The new buffer is tightly packed, with a stride of region.Width * depth / 8.
        this.Allocate(region.Width, region.Height, region.Width * source.Depth / 8, source.Depth);
        this.SetFormat(source.GetFormat());
        if (this.width != 0 && this.height != 0)
        {
            CanvasBase canvas = this.CreateEditor();
            canvas.SetClip(new RgbaColor(0, 0, 0, 0));
            // The source is drawn shifted so that the region's top-left lands at (0,0): region
            // left 3 and top 2 with a zero offset give a paint position of (-3,-2).
            int x = -region.Left - (int)source.Offset.X;
            int y = -region.Top - (int)source.Offset.Y;
            canvas.Paint(source, x, y, 0.0, 1.0, 1.0);
        }
    }
    /// <summary>
    /// Each pixel gets its own colour from colorAt, called with the absolute x and y, and is always
    /// blended rather than overwritten; x2 must be at least x1.
    /// </summary>
    public void FillLine(int x1, int y, int x2, Func<int, int, RgbaColor> colorAt, byte coverage)
    {
        int count = x2 - x1 + 1;
        int start;
        byte[] buffer = this.GetPixelsAt(x1, y, out start);
        int x = x1;
        do
        {
            RgbaColor color = colorAt(x, y);
            this.painter.BlendPixelInto(buffer, start, color);
            start += this.bytesPerPixel;
            x++;
        }
        while (--count != 0);
    }
    /// <summary>
    /// The mask counterpart to the colorAt FillLine: count pixels starting at x, with colorAt
    /// called for each column of row y.
    /// </summary>
    public void BlendLine(int x, int y, int count, Func<int, int, RgbaColor> colorAt, byte[] mask, int maskIndex)
    {
        int start;
        byte[] buffer = this.GetPixelsAt(x, y, out start);
        int column = x;
        do
        {
            RgbaColor color = colorAt(column, y);
            this.painter.BlendPixelInto(buffer, start, color);
            start += this.bytesPerPixel;
            column++;
        }
        while (--count != 0);
    }
    public void WriteBytes(int x, int y, byte[] data, int offset)
    {
        // Copies one pixel's bytes, depth/8 of them, from data into the pixel at x, y.
        ArrayOps.CopyBytes(this.pixels, this.GetPixelOffset(x, y), data, offset, this.Depth / 8);
    }
    /// <summary>
    /// Writes a single pixel through the block writer, with the colour and an explicit alpha.
    /// </summary>
    public void FillColor(int x, int y, RgbaColor color, byte alpha)
    {
        BlockWriter.WriteScrambled(this.painter, this.pixels, this.GetPixelOffset(x, y), color, alpha);
    }
    /// <summary>
    /// Writes count pixels downward from (x, y); a count of 0 or less writes nothing, unlike the
    /// do-while writers.
    /// </summary>
    public void DrawVerticalLine(int x, int y, int count, RgbaColor color)
    {
        int start = this.GetPixelOffset(x, y);
        for (int i = 0; i < count; i++)
        {
            this.painter.WritePixelRun(this.pixels, start, color, 1);
            start += this.stride;
        }
    }
    public void BlendRow(int x, int y1, int y2, RgbaColor color, byte alpha)
    {
        // The column counterpart of FillLine: inclusive at both ends, stepping by the stride.
        for (int y = y1; y <= y2; y++)
        {
            this.FillColor(x, y, color, alpha);
        }
    }
    /// <summary>
    /// An editor bound to a single surface, which draws through a clipping canvas with its own
    /// history and raster font table.
    /// </summary>
    internal class Renderer : PixelRenderer
    {
        internal Renderer(PixelSurface surface)
        {
            History history = new History();
            ClippedCanvas canvas = new ClippedCanvas(surface);
            this.SetSurface(canvas, history);
            this.Font = new RasterTable();
        }
    }
}
