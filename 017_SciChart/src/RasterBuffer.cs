/*
 * Holds a float pixel raster described by a width, a height, a signed row stride and a per-pixel
 * step. The array is either its own, from Allocate, or a view over another Figure's array, from
 * the Load methods. Every pixel lookup goes through GetPixelOffset, which adds originOffset to the
 * per-row and per-pixel tables that BuildOffsets fills. Configure sets the geometry and refuses to
 * run while pixelData is set, so loaders null pixelData before calling it and call SetPixels
 * afterwards. Colour reads and writes go through the IFloatCodec device, whose Stride must match
 * Depth. Drawing copies regions between buffers after clipping to both buffers' bounds, and
 * ApplyViewport shrinks the buffer to its visible pixels.
 */
using System;

internal class RasterBuffer : Figure, IBitmap {
    public const int FormatNone = 0;
    public const int FormatGray = 1;
    public const int FormatRgb = 2;
    public const int FormatArgb = 3;
    protected int[] columnOffsets;
    protected int[] rowOffsets;
    private float[] pixelData;
    /// <summary>
    /// Index in pixelData where the supplied data begins, as passed to SetPixels; FlipVertical and
    /// SetPixels rebase originOffset from it.
    /// </summary>
    private int baseOffset;
    /// <summary>
    /// Index of row 0, pixel 0: equal to baseOffset for a positive stride, and the start of the
    /// last stored row when the stride is negative.
    /// </summary>
    private int originOffset;
    private int pixelWidth;
    private int pixelHeight;
    /// <summary>
    /// Floats from one row to the next; its sign gives the vertical direction, and FlipVertical
    /// negates it.
    /// </summary>
    private int rowStride;
    /// <summary>
    /// Floats from one pixel to the next; Configure keeps it between Depth/32 and 4, so a 128-bit
    /// buffer always steps by 4.
    /// </summary>
    private int pixelStep;
    private int bitsPerPixel;
    private IFloatCodec device;
    private int revision;
    /// <summary>
    /// A counter for callers; it changes only when BumpRevision is called, not when the methods
    /// here write pixels.
    /// </summary>
    public int Revision {
        get {
            return revision;
        }
    }
    public void BumpRevision() {
        revision++;
    }
    private Vector2 origin = new Vector2(0d, 0d);
    public RasterBuffer() {
    }
    public RasterBuffer(IFloatCodec codec) {
        SetDevice(codec);
    }
    /// <summary>
    /// Copies the source's array into a new array of the same length, starting at the source's
    /// pixel (0, 0) offset, so writes here do not reach the source; floats before that offset stay
    /// zero.
    /// </summary>
    public RasterBuffer(Figure source, IFloatCodec codec) {
        int offset;
        float[] pixels, expandedPixels;
        Configure(source.Width, source.Height, source.RowStride(), source.Depth, source.PixelStride());
        offset = source.GetPixelOffset(0, 0);
        pixels = source.GetPixels();
        expandedPixels = new float[pixels.Length];
        ArrayOps.CopyFloats(expandedPixels, offset, pixels, offset, pixels.Length - offset);
        SetPixels(expandedPixels, offset);
        SetDevice(codec);
    }
    public RasterBuffer(int width, int height, int bitDepth, IFloatCodec codec) {
        // The stride is the tightest allowed: 10 pixels at depth 128 give 10 * 4 = 40 floats per
        // row.
        Allocate(width, height, width * (bitDepth / 32), bitDepth);
        SetDevice(codec);
    }
    public void LoadState(float[] pixels, int offset, int width, int height, int stride, int bitDepth, int step) {
        // pixelData is nulled first because Configure throws while it is set; the caller's array
        // is then kept by reference, not copied.
        pixelData = null;
        Configure(width, height, stride, bitDepth, step);
        SetPixels(pixels, offset);
    }
    /// <summary>
    /// Views the source's array from its pixel (0, 0) offset plus startOffset, with the source's
    /// size and stride but the caller's step and depth; the array is shared.
    /// </summary>
    public void LoadRegion(Figure source, IFloatCodec codec, int step, int startOffset, int bitDepth) {
        int offset;
        float[] pixels;
        pixelData = null;
        Configure(source.Width, source.Height, source.RowStride(), bitDepth, step);
        offset = source.GetPixelOffset(0, 0);
        pixels = source.GetPixels();
        SetPixels(pixels, offset + startOffset);
        SetDevice(codec);
    }
    public void LoadFrom(Figure source, IFloatCodec codec) {
        LoadRegion(source, codec, source.PixelStride(), 0, source.Depth);
    }
    public Boolean TryLoadRegion(Figure source, int left, int top, int right, int bottom) {
        int offset;
        float[] pixels;
        // Unlike the other loaders, this keeps the current device; Reset zeroes the geometry, so a
        // false return leaves an empty buffer.
        pixelData = null;
        Reset();
        if (left > right) {
            throw new Exception(ResourceStore.GetString(22033));
        }
        if (top > bottom) {
            throw new Exception(ResourceStore.GetString(22033));
        }
        BoundingRect sub_rect = new BoundingRect(left, top, right, bottom);

        // sub_rect is combined with the source's full pixel rectangle through UnionWith; a false
        // result leaves the buffer reset and returns false.
        if (!sub_rect.UnionWith(new BoundingRect(0, 0, source.Width - 1, source.Height - 1))) {
            return false;
        }

        // The view keeps the source stride, so moving down one row skips the source columns
        // outside the region.
        Configure(sub_rect.Width, sub_rect.Height, source.RowStride(), source.Depth, source.PixelStride());
        offset = source.GetPixelOffset(sub_rect.Left, sub_rect.Top);
        pixels = source.GetPixels();
        SetPixels(pixels, offset);
        return true;
    }
    public void SetAlphaChannel(byte alpha) {
        // Depth 128 forces a pixel step of 4 (see Configure), which the i * 4 indexing relies on;
        // the alpha byte is stored as its float value, so 200 becomes 200f.
        if (Depth == 128) {
            int numPixels = Width;
            float[] pixels = GetPixels();

            // Each row is walked from its own row offset, so a sub-buffer's wider stride is kept.
            for (int y = 0; y < Height; ++y) {
                int offset = GetRowOffset(y);
                for (int i = 0; i < numPixels; ++i) {
                    pixels[offset + i * 4 + 3] = alpha;
                }
            }
        } else {
            throw new Exception(ResourceStore.GetString(22493) + Depth.ToString() + ResourceStore.GetString(22368));
        }
    }
    private void Clear() {
        pixelData = null;
        // Depth 32 with step 4 passes Configure's checks with zero size and stride, leaving an
        // empty buffer.
        Configure(0, 0, 0, 32, 4);
    }
    public void Allocate(int width, int height, int stride, int bitDepth) {
        // Only 32, 96 and 128 bits pass; each 32 bits is one float, so the step becomes 1, 3 or 4
        // floats.
        switch (bitDepth) {
            default: {
                    throw new Exception(ResourceStore.GetString(22370));
                }
            case 32:
            case 96:
            case 128: {
                    break;
                }
        }
        // Stride is counted in floats: width 10 at depth 96 needs at least 30.
        if (stride < width * (bitDepth / 32)) {
            throw new Exception(ResourceStore.GetString(22398));
        }
        Configure(width, height, stride, bitDepth, bitDepth / 32);
        // Configure above must succeed first, so calling Allocate on a buffer that still holds
        // data throws; MoveFrom calls Clear before it.
        pixelData = new float[rowStride * pixelHeight];
        BuildOffsets();
    }
    public CanvasBase CreateEditor() {
        RasterCursor cursor = new RasterCursor(this);
        cursor.Output.SetRect(0d, 0d, Width, Height);
        return cursor;
    }
    public void Draw(Figure source) {
        DrawAt(source, source.GetBounds(), 0, 0);
    }
    protected void DrawRegion(Figure source, BoundingRect rect, int offsetX, int offsetY) {
        // Both buffers must be packed, with a pixel step equal to Depth/32.
        if (PixelStride() != Depth / 32 || source.PixelStride() != source.Depth / 32) {
            throw new Exception(ResourceStore.GetString(22273));
        }
        BoundingRect sourceBounds = source.GetBounds();
        BoundingRect targetBounds = GetBounds();
        if (Depth == source.Depth) {
            // Floats per copied row: a 20-pixel rect at depth 128 copies 80.
            int num_bytes = rect.Width * PixelStride();
            // Rect coordinates are in placed space; subtracting each buffer's bounds Left and Top
            // turns them into buffer-local indices, and the target also adds offsetX and offsetY.
            int sourceOffset = source.GetPixelOffset(rect.Left - sourceBounds.Left, rect.Top - sourceBounds.Top);
            float[] sourcePixels = source.GetPixels();
            float[] targetPixels = GetPixelsAt(rect.Left + offsetX - targetBounds.Left, rect.Top + offsetY - targetBounds.Top, out int targetOffset);

            // Each buffer advances by its own signed stride, so either one may be flipped or be a
            // view with a wider stride.
            for (int y = 0; y < rect.Height; ++y) {
                ArrayOps.CopyFloatsSafe(targetPixels, targetOffset, sourcePixels, sourceOffset, num_bytes);
                sourceOffset += source.RowStride();
                targetOffset += RowStride();
            }
            return;
        }

        bool converted = false;
        // A 24-bit source drawn into a 32-bit target copies three values per pixel and writes 255f
        // as the fourth.
        if (source.Depth == 24 && Depth == 32) {
            int width = rect.Width;
            for (int i = rect.Top; i < rect.Bottom; i++) {
                int sourceOffset = source.GetPixelOffset(rect.Left - sourceBounds.Left, rect.Top + i - sourceBounds.Top);
                float[] sourcePixels = source.GetPixels();
                float[] targetPixels = GetPixelsAt(rect.Left + offsetX - targetBounds.Left, rect.Top + i + offsetY - targetBounds.Top, out int targetOffset);
                for (int n = 0; n < width; n++) {
                    targetPixels[targetOffset++] = sourcePixels[sourceOffset++];
                    targetPixels[targetOffset++] = sourcePixels[sourceOffset++];
                    targetPixels[targetOffset++] = sourcePixels[sourceOffset++];
                    targetPixels[targetOffset++] = 255f;
                }
            }
            converted = true;
        }

        // Any other pair of depths throws NotImplementedException.
        if (!converted) {
            throw new NotImplementedException(string.Concat(
                ResourceStore.GetString(18678),
                source.Depth.ToString(),
                ResourceStore.GetString(18639),
                Depth.ToString(),
                ResourceStore.GetString(18642)));
        }
    }
    public void DrawAt(Figure source, BoundingRect rect, int x, int y) {
        BoundingRect sourceBounds = source.GetBounds();
        BoundingRect srcRect = default(BoundingRect);
        // TryIntersectWith fills srcRect from rect and the source bounds; a false result means
        // there is nothing to draw.
        if (!srcRect.TryIntersectWith(rect, sourceBounds)) {
            return;
        }
        BoundingRect dstRect = srcRect;
        // The region is shifted by x, y into target space and then met against the target bounds.
        dstRect.Offset(x, y);
        BoundingRect targetBounds = GetBounds();
        BoundingRect clippedRect = default(BoundingRect);
        if (!clippedRect.TryIntersectWith(dstRect, targetBounds)) {
            return;
        }
        // Shifting the clipped rect back by -x, -y gives the source region, and DrawRegion re-adds
        // x, y for the target, so only pixels inside both buffers are copied.
        srcRect = clippedRect;
        srcRect.Offset(-x, -y);
        DrawRegion(source, srcRect, x, y);
    }
    public Vector2 Offset {
        get {
            return origin;
        }
        set {
            origin = value;
        }
    }
    public int Width {
        get {
            return pixelWidth;
        }
    }
    public int Height {
        get {
            return pixelHeight;
        }
    }
    public int RowStride() {
        return rowStride;
    }
    public int AbsRowStride() {
        return Math.Abs(rowStride);
    }
    public int PixelStride() {
        return pixelStep;
    }
    public int Depth {
        get {
            return bitsPerPixel;
        }
    }
    public virtual BoundingRect GetBounds() {
        // Bounds move opposite to Offset: a 10x8 buffer with Offset (5, 3) spans left -5, top -3,
        // right 5, bottom 5; fractional offsets are truncated.
        return new BoundingRect(-(int)origin.X, -(int)origin.Y, Width - (int)origin.X, Height - (int)origin.Y);
    }
    public IFloatCodec GetDevice() {
        return device;
    }
    public void SetDevice(IFloatCodec codec) {
        // A null codec is accepted and clears the device; any other codec must report a Stride
        // equal to Depth.
        if (codec != null && codec.Stride != Depth) {
            throw new NotSupportedException(ResourceStore.GetString(18654));
        }
        device = codec;
    }

    /// <summary>
    /// Despite their names, columnOffsets holds a start offset for each row (indexed by y) and
    /// rowOffsets holds an offset for each pixel (indexed by x). GetPixelOffset adds both to
    /// originOffset.
    /// </summary>
    private void BuildOffsets() {
        int i, j;

        // With rowStride 40 and pixelStep 4, row 2 starts 80 floats from originOffset and pixel 3
        // lies 12 further; a negative stride makes the row entries count down.
        columnOffsets = new int[pixelHeight];
        for (j = 0; j < pixelHeight; j++) {
            columnOffsets[j] = j * rowStride;
        }

        rowOffsets = new int[pixelWidth];
        for (i = 0; i < pixelWidth; i++) {
            rowOffsets[i] = i * pixelStep;
        }
    }
    public void FlipVertical() {
        int offset;
        // Negating twice restores the original stride and origin, so FlipVertical toggles.
        rowStride *= -1;
        originOffset = baseOffset;
        if (rowStride < 0) {
            // With height 5 and stride -40 the origin moves to baseOffset + 160, the start of the
            // last stored row, and row y then sits at origin - 40 * y.
            offset = -((pixelHeight - 1) * rowStride);
            originOffset = offset + baseOffset;
        }
        BuildOffsets();
    }
    public void SetPixels(float[] pixels, int offset) {
        // The required length is height times stride: 4 rows with stride 12 need 48 floats.
        int num_bytes = pixelHeight * rowStride;
        if (pixels.Length >= num_bytes) {
            // The array is kept by reference, so writes through this buffer and through the
            // caller's array meet.
            pixelData = pixels;
            originOffset = baseOffset = offset;
            if (rowStride < 0) {
                int flippedOffset = -((pixelHeight - 1) * rowStride);
                originOffset = flippedOffset + baseOffset;
            }
            BuildOffsets();
            return;
        }
        throw new Exception(ResourceStore.GetString(18582));
    }
    private void Configure(int width, int height, int stride, int bitDepth, int step) {
        // Configure only describes geometry, and it throws while pixelData is set, which is why
        // callers null pixelData or call Clear first.
        float[] pixels = pixelData;
        if (pixels != null) {
            throw new Exception(ResourceStore.GetString(18471));
        }

        pixelWidth = width;
        pixelHeight = height;
        rowStride = stride;
        bitsPerPixel = bitDepth;

        // The step must hold a whole pixel in at most four floats: depth 96 accepts 3 or 4, and
        // depth 32 accepts 1 to 4.
        if (step > 4) {
            throw new Exception(ResourceStore.GetString(18908));
        }
        if (step >= bitDepth / 32)
            pixelStep = step;
        else
            throw new Exception(ResourceStore.GetString(18795));

        // Each row must fit width pixels at the chosen step; with a positive width a negative
        // stride fails here, so flipped layouts come from FlipVertical instead.
        if (stride < step * width) {
            throw new Exception(ResourceStore.GetString(18737));
        }
    }
    public void Reset() {
        pixelData = null;

        // Size, stride and step are zeroed, but Depth, the device, Offset and the old offset
        // tables are kept.
        pixelWidth = pixelHeight = rowStride = pixelStep = 0;
    }
    public float[] GetPixels() {
        return pixelData;
    }
    public float[] GetPixelsWithBase(out int offset) {
        // This is the start of the supplied data, which differs from GetPixelOffset(0, 0) when the
        // stride is negative.
        offset = baseOffset;
        return pixelData;
    }
    public float[] GetRowPixels(int y, out int offset) {
        offset = originOffset + columnOffsets[y];
        return pixelData;
    }
    public float[] GetPixelsAt(int x, int y, out int offset) {
        offset = GetPixelOffset(x, y);
        return pixelData;
    }
    public FloatColor GetColor(int x, int y) {
        // Coordinates are buffer-local and are not shifted by Offset; the device must be set.
        return device.ReadPixel(pixelData, GetPixelOffset(x, y));
    }
    public virtual void SetPixel(int x, int y, FloatColor color) {
        // Unlike the other pixel writers, SetPixel subtracts Offset before indexing.
        x -= (int)origin.X;
        y -= (int)origin.Y;
        device.FillFloatPixels(GetPixels(), GetPixelOffset(x, y), color, 1);
    }
    public int GetRowOffset(int y) {
        return originOffset + columnOffsets[y];
    }
    public int GetPixelOffset(int x, int y) {
        // No range check is made here; an x or y outside 0 to Width-1 or 0 to Height-1 throws
        // IndexOutOfRangeException from the offset tables.
        return originOffset + columnOffsets[y] + rowOffsets[x];
    }
    public void FillPixel(
    int x,
    int y,
    int length,
    FloatColor color
    ) {
        int offset;
        float[] pixels = GetPixelsAt(x, y, out offset);
        device.FillFloatPixels(pixels, offset, color, length);
    }
    public void FillSpan(
    int x1,
    int y,
    int x2,
    FloatColor color,
    byte cover
    ) {
        int offset;
        float[] pixels;
        float alpha;
        float cutoff = color.AlphaChannel;
        float zero = 0f;

        // A fully transparent colour draws nothing.
        if (cutoff == zero) {
            return;
        }

        // The span is inclusive, x1 through x2; x2 must not be below x1, because the loop below
        // runs at least once and stops only when run reaches zero.
        int run = x2 - x1 + 1;
        pixels = GetPixelsAt(x1, y, out offset);
        // 0.003921569 is about 1/255, which scales cover to 0..1: colour alpha 1 with cover 128
        // gives about 0.502.
        alpha = color.AlphaChannel * (cover * 0.003921569f);
        // Only an exact 1.0 fills the run outright; every other value blends each pixel with the
        // combined alpha.
        if (alpha == 1.0f) {
            device.FillFloatPixels(pixels, offset, color, run);
            return;
        }

        do {
            device.BlendFloatPixel(pixels, offset, new FloatColor(color.RedChannel, color.GreenChannel, color.BlueChannel, alpha));
            offset += pixelStep;
        } while (--run != 0);
    }
    public void BlendSpan(
    int x,
    int y,
    int length,
    FloatColor color,
    byte[] covers,
    int coverIndex
    ) {
        float cutoff = color.AlphaChannel;
        float zero = 0f;
        int offset;

        if (cutoff == zero) {
            return;
        }

        float[] pixels = GetPixelsAt(x, y, out offset);
        // length must be at least 1, since the do-while writes before testing it.
        do {
            // Each pixel uses its own cover: covers 255 and 64 with colour alpha 1 fill the first
            // pixel and blend the second at about 0.251.
            float alpha = color.AlphaChannel * (covers[coverIndex] * 0.003921569f);

            if (alpha == 1.0f) {
                device.FillFloatPixels(pixels, offset, color, 1);
            }
            else {
                device.BlendFloatPixel(pixels, offset, new FloatColor(color.RedChannel, color.GreenChannel, color.BlueChannel, alpha));
            }

            offset += pixelStep;
            coverIndex++;
        } while (--length != 0);
    }
    public void WriteColors(int x, int y, int length, FloatColor[] colors, int colorIndex) {
        // Walks right by pixelStep, one colour per pixel; length must be at least 1.
        int dst_offset = GetPixelOffset(x, y);

        do {
            device.FillFloatPixels(pixelData, dst_offset, colors[colorIndex], 1);
            colorIndex++;
            dst_offset += pixelStep;
        } while (--length != 0);
    }
    public void WriteColorRuns(
    int x,
    int y,
    int length,
    FloatColor[] colors,
    int colorIndex
    ) {
        // Walks down a column by the signed row stride, one colour per pixel, so on a flipped
        // buffer it moves through memory the other way.
        int dst_offset = GetPixelOffset(x, y);

        do {
            device.FillFloatPixels(pixelData, dst_offset, colors[colorIndex], 1);
            colorIndex++;
            dst_offset += rowStride;
        } while (--length != 0);
    }
    public void WriteMasked(
    int x,
    int y,
    int length,
    FloatColor[] colors,
    int colorIndex,
    byte[] covers,
    int coverIndex,
    Boolean uniformCover
    ) {
        int initial_dst_offset = GetPixelOffset(x, y);
        // The whole row, its covers and the uniformCover choice are handed to the device's
        // BlendFloatRow in one call.
        device.BlendFloatRow(pixelData, initial_dst_offset, colors, colorIndex, covers, coverIndex, uniformCover, length);
    }
    public void BlendMasked(
    int x,
    int y,
    int length,
    FloatColor[] colors,
    int colorIndex,
    byte[] covers,
    int coverIndex,
    Boolean uniformCover
    ) {
        int offset = GetPixelOffset(x, y);
        // BlendMasked also walks vertically, by the signed stride as WriteColorRuns does, so on a
        // flipped buffer it moves down in rows.
        int chunk = RowStride();

        // Without uniform coverage, each pixel reads its own cover.
        if (!uniformCover) {
            do {
                RasterOps.BlendColor(device, pixelData, offset, colors[colorIndex], covers[coverIndex++]);
                offset += chunk;
                ++colorIndex;
            } while (--length != 0);
            return;
        }

        // With uniform coverage, a full cover of 255 selects a plain copy, and every other value
        // blends using that single cover for the whole run.
        if (covers[coverIndex] == 255) {
            do {
                RasterOps.CopyColor(device, pixelData, offset, colors[colorIndex]);
                offset += chunk;
                ++colorIndex;
            } while (--length != 0);
            return;
        }

        do {
            RasterOps.BlendColor(device, pixelData, offset, colors[colorIndex], covers[coverIndex]);
            offset += chunk;
            ++colorIndex;
        } while (--length != 0);
    }
    public void WriteValues(int x, int y, float[] data, int offset) {
        // Copies one pixel, its four float channels, from data into the pixel at x, y.
        Array.Copy(data, offset, pixelData, GetPixelOffset(x, y), 4);
    }
    public void FillColor(int x, int y, FloatColor color, byte cover) {
        // Blends one pixel with a byte cover through RasterOps; BlendRow and OverlayColor build on
        // this method.
        RasterOps.BlendColor(device, pixelData, GetPixelOffset(x, y), color, cover);
    }
    public void DrawVerticalLine(int x, int y, int length, FloatColor color) {
        int offset = GetPixelOffset(x, y);
        // A for loop, so a length of zero or less writes nothing, unlike the do-while span
        // writers.
        for (int i = 0; i < length; i++) {
            device.FillFloatPixels(pixelData, offset, color, 1);
            offset += rowStride;
        }
    }
    public void BlendRow(int x, int y1, int y2, FloatColor color, byte cover) {
        // Walks column x from y1 through y2 inclusive, with the same cover for every pixel.
        for (int y = y1; y <= y2; y++) {
            FillColor(x, y, color, cover);
        }
    }
    public void OverlayColor(int x, int y, int length, FloatColor color, byte[] covers, int coverIndex) {
        // Also vertical: the pixel i rows below y takes covers[coverIndex + i].
        for (int i = 0; i < length; i++) {
            FillColor(x, y + i, color, covers[coverIndex + i]);
        }
    }
    private Boolean IsVisiblePixel(int x, int y) {
        FloatColor color = GetDevice().ReadPixel(pixelData, GetPixelOffset(x, y));
        // A pixel counts as visible if any channel byte is non-zero, so both opaque black pixels
        // and transparent coloured pixels count.
        return color.AlphaByte != 0 || color.RedByte != 0 || color.GreenByte != 0 || color.BlueByte != 0;
    }
    public void ComputeBounds(out BoundingRect bounds) {
        Boolean found_visible_area = false;
        int x, y;
        // Right and Bottom end up exclusive: a 10x10 buffer whose only visible pixel is (3, 7)
        // gives left 3, top 7, right 4, bottom 8.
        bounds = new BoundingRect(0, 0, Width, Height);
        for (y = 0; y < pixelHeight; y++) {
            for (x = 0; x < pixelWidth; x++) {
                if (IsVisiblePixel(x, y)) {
                    // Setting x and y past their limits ends both loops at the first hit; the
                    // later scans do the same.
                    bounds.Top = y;
                    x = pixelWidth;
                    y = pixelHeight;
                    found_visible_area = true;
                }
            }
        }

        if (found_visible_area == false) {
            // With no visible pixel at all the rect is empty, and ApplyViewport then clears the
            // buffer.
            bounds.Reset(0, 0, 0, 0);
            return;
        }
        for (y = pixelHeight - 1; y >= 0; y--) {
            for (x = 0; x < pixelWidth; x++) {
                if (IsVisiblePixel(x, y)) {
                    bounds.Bottom = y + 1;
                    y = -1;
                    x = pixelWidth;
                }
            }
        }
        for (x = 0; x < pixelWidth; x++) {
            for (y = 0; y < pixelHeight; y++) {
                if (IsVisiblePixel(x, y)) {
                    bounds.Left = x;
                    y = pixelHeight;
                    x = pixelWidth;
                }
            }
        }
        for (x = pixelWidth - 1; x >= 0; x--) {
            for (y = 0; y < pixelHeight; y++) {
                if (IsVisiblePixel(x, y)) {
                    bounds.Right = x + 1;
                    y = pixelHeight;
                    x = -1;
                }
            }
        }
    }
    public void ApplyViewport() {
        BoundingRect visible_rect;
        Vector2 saved_offset = Offset;
        // Offset is zeroed so that MoveFrom, which reads this buffer's Offset, paints from
        // buffer-local coordinates.
        Offset = new Vector2(0d, 0d);
        ComputeBounds(out visible_rect);

        // A fully visible buffer is left as it is, with its offset restored.
        if ((visible_rect.Width == Width) && (visible_rect.Height == Height)) {
            Offset = saved_offset;
            return;
        }

        if (visible_rect.Width > 0) {
            // The visible pixels are first copied into a temporary buffer, because MoveFrom
            // refuses to read from the buffer it is rebuilding, and are then moved back.
            RasterBuffer copy = new RasterBuffer();
            copy.MoveFrom(this, visible_rect);
            MoveTo(copy);
            // The new origin keeps pixels in place: a visible rect starting at (10, 5) with saved
            // offset (2, 3) gives Offset (-8, -2).
            Offset = new Vector2(-visible_rect.Left + saved_offset.X, -visible_rect.Top + saved_offset.Y);
        }
        else {
            // With nothing visible the buffer becomes empty, and Offset stays zero.
            Clear();
        }
    }
    public BoundingRect GetVisibleRect() {
        int x, y, w, h;

        x = 0;
        y = 0;
        w = Width;
        h = Height;

        BoundingRect rect = new BoundingRect(x, y, w, h);

        // This adds Offset, while GetBounds subtracts it.
        rect.Offset((int)Offset.X, (int)Offset.Y);
        return rect;
    }
    private void MoveTo(RasterBuffer source) {
        // For a buffer whose Offset is zero, as the temporary copy in ApplyViewport has, this
        // covers its whole area.
        BoundingRect visible_rect = source.GetVisibleRect();
        MoveFrom(source, visible_rect);
        Offset = source.Offset;
    }
    private void MoveFrom(RasterBuffer source, BoundingRect rect) {
        if (source == this) {
            throw new Exception(ResourceStore.GetString(19150));
        }

        Clear();
        // The stride is rect.Width * Depth / 8: 50 pixels at depth 128 give 800.
        Allocate(rect.Width, rect.Height, rect.Width * source.Depth / 8, source.Depth);
        SetDevice(source.GetDevice());

        // An empty rect leaves nothing to draw into, so painting is skipped.
        if ((pixelHeight != 0) && (pixelWidth != 0)) {
            CanvasBase drawingContext = CreateEditor();
            // The editor is given a fully transparent colour through SetClip before the source is
            // painted.
            drawingContext.SetClip(new FloatColor(0f, 0f, 0f, 0f));
            // Shifting by -rect.Left and the source Offset puts the rect's corner at (0, 0):
            // rect.Left 10 with Offset 0 paints source column 10 at column 0.
            var convert_offsetX = -rect.Left - (int)source.Offset.X;
            var convert_offsetY = -rect.Top - (int)source.Offset.Y;
            drawingContext.Paint(source, convert_offsetX, convert_offsetY, 0d, 1d, 1d);
        }
    }

    /// <summary>
    /// The editor returned by CreateEditor: it hands SetMask a ClippedCanvas2 over the buffer and a
    /// new History, and sets Font to a new RasterTable.
    /// </summary>
    internal class RasterCursor : PixelRenderer {
        private RasterBuffer target;
        internal RasterCursor(RasterBuffer buffer) {
            target = buffer;
            History history = new History();
            ClippedCanvas2 canvas = new ClippedCanvas2(buffer);
            SetMask(canvas, history);
            Font = new RasterTable();
        }
    }
}
