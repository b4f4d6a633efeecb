/// <summary>
/// Restricts drawing on a surface to a clip rectangle stored with inclusive edges, which starts as
/// the whole surface and is reset to it whenever the surface changes. Each span, line, row and
/// column override orders or trims its coordinates against the clip, advances any source array
/// offsets by the pixels cut from the start, and passes the remainder to the base canvas; calls
/// wholly outside draw nothing. An empty clip is encoded as Left 1, Right 0, Top 1, Bottom 0, which
/// no point can satisfy. DrawPatch is not limited by the clip, and DrawPatchAt tests only the
/// surface bounds. Block copies turn the clip into exclusive right and bottom edges before
/// intersecting.
/// </summary>
internal class ClippedCanvas : Canvas3 {
    /// <summary>
    /// Inclusive on all four edges, so a surface 100 wide spans Left 0 to Right 99.
    /// </summary>
    private BoundingRect _clip;
    public const byte OpaqueValue = 255;
    public ClippedCanvas(Surface src) : base(src) {
        _clip = new BoundingRect(0, 0, src.Width - 1, src.Height - 1);
    }
    public override void OnSurfaceChanged(Surface newDrawingSurface) {
        base.OnSurfaceChanged(newDrawingSurface);
        // Any clip set before the surface change is discarded in favour of the full new surface.
        _clip = new BoundingRect(0, 0, newDrawingSurface.Width - 1, newDrawingSurface.Height - 1);
    }
    public bool TrySetClip(int left, int top, int right, int bottom) {
        BoundingRect newClip = new BoundingRect(left, top, right, bottom);
        newClip.Normalize();
        // When UnionWith against the surface rectangle returns true, the normalized rectangle
        // becomes the clip; otherwise the clip is made empty, so every later clipped draw is
        // rejected, and false is returned.
        if (newClip.UnionWith(new BoundingRect(0, 0, Width - 1, Height - 1))) {
            _clip = newClip;
            return true;
        }
        // Left above Right and Top above Bottom: ContainsPoint would need x of at least 1 and at
        // most 0, so no point passes.
        _clip.Left = 1;
        _clip.Top = 1;
        _clip.Right = 0;
        _clip.Bottom = 0;
        return false;
    }
    /// <summary>
    /// True opens the clip to the whole surface, and false closes it to the same empty encoding
    /// TrySetClip uses.
    /// </summary>
    public void SetClipActive(bool value) {
        if (value) {
            _clip.Left = 0;
            _clip.Top = 0;
            _clip.Right = Width - 1;
            _clip.Bottom = Height - 1;
        }
        else {
            _clip.Left = 1;
            _clip.Top = 1;
            _clip.Right = 0;
            _clip.Bottom = 0;
        }
    }
    /// <summary>
    /// Stores the edges as given, inclusive, with no normalizing or bounds check; Left greater than
    /// Right acts as an empty clip.
    /// </summary>
    public void SetClipBounds(int left, int top, int right, int bottom) {
        _clip.Left = left;
        _clip.Top = top;
        _clip.Right = right;
        _clip.Bottom = bottom;
    }
    /// <summary>
    /// Edges are inclusive, so a point lying on Right or Bottom counts as inside.
    /// </summary>
    public bool ContainsPoint(int x, int y) {
        if (x < _clip.Left) {
            return false;
        }
        if (y < _clip.Top) {
            return false;
        }
        if (x > _clip.Right) {
            return false;
        }
        return y <= _clip.Bottom;
    }
    public BoundingRect GetClip() {
        return _clip;
    }
    private int GetLeft() {
        return _clip.Left;
    }
    private int GetTop() {
        return _clip.Top;
    }
    private int GetRight() {
        return _clip.Right;
    }
    private int GetBottom() {
        return _clip.Bottom;
    }
    public BoundingRect CurrentClip() {
        return _clip;
    }
    public int ClipLeft() {
        return _clip.Left;
    }
    public int ClipTop() {
        return _clip.Top;
    }
    public int ClipRight() {
        return _clip.Right;
    }
    public int ClipBottom() {
        return _clip.Bottom;
    }
    /// <summary>
    /// Fills every row through the base span method, so the clip is not applied; a zero-width
    /// surface returns before any row is drawn.
    /// </summary>
    public void DrawPatch(IColorValue color) {
        RgbaColor fill = new RgbaColor(color.Red, color.Green, color.Blue, color.Alpha);
        if (Width == 0) {
            return;
        }
        for (int row = 0; row < Height; row++) {
            base.DrawHorizontalSpan(0, row, Width, fill);
        }
    }
    public override void WriteBytes(int x, int y, byte[] data, int offset) {
        if (ContainsPoint(x, y)) {
            base.WriteBytes(x, y, data, offset);
        }
    }
    /// <summary>
    /// Points outside the clip read as default(RgbaColor) and never reach the base canvas.
    /// </summary>
    public override RgbaColor ReadPatch(int x, int y) {
        if (!ContainsPoint(x, y)) {
            return default(RgbaColor);
        }
        return base.ReadPatch(x, y);
    }
    /// <summary>
    /// Endpoints are inclusive and may come in either order; the base receives a start and a pixel
    /// count.
    /// </summary>
    public override void DrawHorizontalSpan(int x1, int y, int x2, RgbaColor color) {
        if (x1 > x2) {
            int swap = x2;
            x2 = x1;
            x1 = swap;
        }
        if (y > GetBottom()) {
            return;
        }
        if (y < GetTop()) {
            return;
        }
        if (x1 > GetRight()) {
            return;
        }
        if (x2 < GetLeft()) {
            return;
        }
        // Example: with clip 10..20, span 5..15 becomes 10..15 and is passed on with length 6.
        if (x1 < GetLeft()) {
            x1 = GetLeft();
        }
        if (x2 > GetRight()) {
            x2 = GetRight();
        }
        base.DrawHorizontalSpan(x1, y, x2 - x1 + 1, color);
    }
    public override void DrawVerticalSpan(int x, int y1, int y2, RgbaColor color) {
        if (y1 > y2) {
            int swap = y2;
            y2 = y1;
            y1 = swap;
        }
        if (x > GetRight()) {
            return;
        }
        if (x < GetLeft()) {
            return;
        }
        if (y1 > GetBottom()) {
            return;
        }
        if (y2 < GetTop()) {
            return;
        }
        if (y1 < GetTop()) {
            y1 = GetTop();
        }
        if (y2 > GetBottom()) {
            y2 = GetBottom();
        }
        base.DrawVerticalSpan(x, y1, y2 - y1 + 1, color);
    }
    /// <summary>
    /// Unlike DrawHorizontalSpan, the clamped end point itself goes to the base rather than a
    /// length.
    /// </summary>
    public override void DrawHorizontalLine(int x1, int y, int x2, RgbaColor color, byte alpha) {
        if (x1 > x2) {
            int swap = x2;
            x2 = x1;
            x1 = swap;
        }
        if (y > GetBottom()) {
            return;
        }
        if (y < GetTop()) {
            return;
        }
        if (x1 > GetRight()) {
            return;
        }
        if (x2 < GetLeft()) {
            return;
        }
        if (x1 < GetLeft()) {
            x1 = GetLeft();
        }
        if (x2 > GetRight()) {
            x2 = GetRight();
        }
        base.DrawHorizontalLine(x1, y, x2, color, alpha);
    }
    public override void DrawVerticalLine(int x, int y1, int y2, RgbaColor color, byte alpha) {
        if (y1 > y2) {
            int swap = y2;
            y2 = y1;
            y1 = swap;
        }
        if (x > GetRight()) {
            return;
        }
        if (x < GetLeft()) {
            return;
        }
        if (y1 > GetBottom()) {
            return;
        }
        if (y2 < GetTop()) {
            return;
        }
        if (y1 < GetTop()) {
            y1 = GetTop();
        }
        if (y2 > GetBottom()) {
            y2 = GetBottom();
        }
        base.DrawVerticalLine(x, y1, y2, color, alpha);
    }
    /// <summary>
    /// Rows outside the clip are dropped; a start left of the clip trims the count and advances
    /// offset by the same amount, so the first byte written still matches its pixel.
    /// </summary>
    public override void WriteRowBytes(int x, int y, int length, RgbaColor color, byte[] data, int offset) {
        if (y > GetBottom()) {
            return;
        }
        if (y < GetTop()) {
            return;
        }
        if (x < GetLeft()) {
            length = length - (GetLeft() - x);
            if (length <= 0) {
                return;
            }
            offset = offset + (GetLeft() - x);
            x = GetLeft();
        }
        // Example: clip 10..20, x 5, length 30 becomes x 10, length 25, offset plus 5, and here
        // length 11. A start right of the clip gives length zero or less and returns.
        if (x + length > GetRight()) {
            length = GetRight() - x + 1;
            if (length <= 0) {
                return;
            }
        }
        base.WriteRowBytes(x, y, length, color, data, offset);
    }
    /// <summary>
    /// Column form of WriteRowBytes: columns outside the clip are dropped and the top is trimmed
    /// with offset advanced.
    /// </summary>
    public override void WriteColumnBytes(int x, int y, int length, RgbaColor color, byte[] data, int offset) {
        if (x > GetRight()) {
            return;
        }
        if (x < GetLeft()) {
            return;
        }
        if (y < GetTop()) {
            length = length - (GetTop() - y);
            if (length <= 0) {
                return;
            }
            offset = offset + (GetTop() - y);
            y = GetTop();
        }
        // With Top 0, Bottom 9, y 7 and length 5, length becomes 3 for rows 7 to 9.
        if (y + length > GetBottom()) {
            length = GetBottom() - y + 1;
            if (length <= 0) {
                return;
            }
        }
        base.WriteColumnBytes(x, y, length, color, data, offset);
    }
    /// <summary>
    /// colors holds one entry per pixel starting at offset, so offset moves with the trimmed start.
    /// </summary>
    public override void DrawRowPatches(int x, int y, int length, RgbaColor[] colors, int offset) {
        if (y > GetBottom()) {
            return;
        }
        if (y < GetTop()) {
            return;
        }
        if (x < GetLeft()) {
            int skipped = GetLeft() - x;
            length -= skipped;
            if (length <= 0) {
                return;
            }
            offset += skipped;
            x = GetLeft();
        }
        if (x + length > GetRight()) {
            length = GetRight() - x + 1;
            if (length <= 0) {
                return;
            }
        }
        base.DrawRowPatches(x, y, length, colors, offset);
    }
    public override void DrawColumnPatches(int x, int y, int length, RgbaColor[] colors, int offset) {
        if (x > GetRight()) {
            return;
        }
        if (x < GetLeft()) {
            return;
        }
        if (y < GetTop()) {
            int skipped = GetTop() - y;
            length -= skipped;
            if (length <= 0) {
                return;
            }
            offset += skipped;
            y = GetTop();
        }
        if (y + length > GetBottom()) {
            length = GetBottom() - y + 1;
            if (length <= 0) {
                return;
            }
        }
        base.DrawColumnPatches(x, y, length, colors, offset);
    }
    /// <summary>
    /// count starts as the requested length; dataOffset moves only when data is supplied, while
    /// colorOffset always does.
    /// </summary>
    public override void WriteRowPatches(int x, int y, int length, RgbaColor[] colors, int colorOffset, byte[] data, int dataOffset, bool useMask) {
        int count = length;
        if (y > GetBottom()) {
            return;
        }
        if (y < GetTop()) {
            return;
        }
        if (x < GetLeft()) {
            int skipped = GetLeft() - x;
            count -= skipped;
            if (count <= 0) {
                return;
            }
            if (data != null) {
                dataOffset += skipped;
            }
            colorOffset += skipped;
            x = GetLeft();
        }
        // Tests the inclusive last pixel, x + count - 1, against Right.
        if (x + count - 1 > GetRight()) {
            count = GetRight() - x + 1;
            if (count <= 0) {
                return;
            }
        }
        base.WriteRowPatches(x, y, count, colors, colorOffset, data, dataOffset, useMask);
    }
    /// <summary>
    /// Copies the whole source to the origin; this rectangle uses exclusive right and bottom, Width
    /// and Height.
    /// </summary>
    public void BlitFrom(Surface source) {
        this.BlitRegion(source, new BoundingRect(0, 0, source.Width, source.Height), 0, 0);
    }
    public override void DrawPatchAt(int x, int y, RgbaColor color) {
        // Casting to uint makes negative coordinates huge, so one comparison per axis rejects both
        // negative and too-large values; this checks the surface, not the clip.
        if ((uint)x < Width && (uint)y < Height) {
            base.DrawPatchAt(x, y, color);
        }
    }
    public override void BlitRegion(Surface source, BoundingRect region, int offsetX, int offsetY) {
        // The region moves into destination coordinates for the intersection, then back to source
        // coordinates so the base receives the same offsets.
        region.Offset(offsetX, offsetY);
        BoundingRect visible = default(BoundingRect);
        BoundingRect bounds = _clip;
        // Widening by one turns the inclusive clip into exclusive edges: clip 0..99 becomes bounds
        // 0..100.
        bounds.Right++;
        bounds.Bottom++;
        // No overlap means nothing is copied.
        if (!visible.TryIntersectWith(region, bounds)) {
            return;
        }
        visible.Offset(-offsetX, -offsetY);
        base.BlitRegion(source, visible, offsetX, offsetY);
    }
    /// <summary>
    /// Both rectangles are changed in place and use exclusive right and bottom. The source is first
    /// trimmed to 0..sourceWidth and 0..sourceHeight, moving the destination start when the source
    /// start is cut; then the destination is trimmed to the clip, moving the source start to match.
    /// </summary>
    public BoundingRect ClipAgainst(ref BoundingRect destRect, ref BoundingRect sourceRect, int sourceWidth, int sourceHeight) {
        BoundingRect size = new BoundingRect(0, 0, 0, 0);
        BoundingRect bounds = GetClip();
        bounds.Right++;
        bounds.Bottom++;
        // Example: source Left -3 moves destination Left right by 3 and sets source Left to 0.
        if (sourceRect.Left < 0) {
            destRect.Left -= sourceRect.Left;
            sourceRect.Left = 0;
        }
        if (sourceRect.Top < 0) {
            destRect.Top -= sourceRect.Top;
            sourceRect.Top = 0;
        }
        if (sourceRect.Right > sourceWidth) {
            sourceRect.Right = sourceWidth;
        }
        if (sourceRect.Bottom > sourceHeight) {
            sourceRect.Bottom = sourceHeight;
        }
        // Example: destination Left 5 with clip Left 10 moves source Left forward by 5 and
        // destination Left to 10.
        if (destRect.Left < bounds.Left) {
            sourceRect.Left += bounds.Left - destRect.Left;
            destRect.Left = bounds.Left;
        }
        if (destRect.Top < bounds.Top) {
            sourceRect.Top += bounds.Top - destRect.Top;
            destRect.Top = bounds.Top;
        }
        if (destRect.Right > bounds.Right) {
            destRect.Right = bounds.Right;
        }
        if (destRect.Bottom > bounds.Bottom) {
            destRect.Bottom = bounds.Bottom;
        }
        // The result holds width in Right and height in Bottom, with Left and Top left at 0; each
        // is the smaller of the trimmed destination and source extents, because the right and
        // bottom clamps each trim only one rectangle.
        size.Right = destRect.Right - destRect.Left;
        size.Bottom = destRect.Bottom - destRect.Top;
        if (size.Right > sourceRect.Right - sourceRect.Left) {
            size.Right = sourceRect.Right - sourceRect.Left;
        }
        if (size.Bottom > sourceRect.Bottom - sourceRect.Top) {
            size.Bottom = sourceRect.Bottom - sourceRect.Top;
        }
        return size;
    }
    /// <summary>
    /// Column counterpart of WriteRowPatches, with the end test on y + length against Bottom as in
    /// WriteColumnBytes.
    /// </summary>
    public override void WriteColumnPatches(int x, int y, int length, RgbaColor[] colors, int colorOffset, byte[] data, int dataOffset, bool useMask) {
        if (x > GetRight()) {
            return;
        }
        if (x < GetLeft()) {
            return;
        }
        if (y < GetTop()) {
            int skipped = GetTop() - y;
            length -= skipped;
            if (length <= 0) {
                return;
            }
            if (data != null) {
                dataOffset += skipped;
            }
            colorOffset += skipped;
            y = GetTop();
        }
        if (y + length > GetBottom()) {
            length = GetBottom() - y + 1;
            if (length <= 0) {
                return;
            }
        }
        base.WriteColumnPatches(x, y, length, colors, colorOffset, data, dataOffset, useMask);
    }
}
