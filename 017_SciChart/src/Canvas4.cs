/// <summary>
/// The float counterpart of Canvas3: a figure that passes every call on to the figure it wraps,
/// with the pixel writes going through virtual methods that ClippedCanvas2 changes. The spans of
/// FillHorizontalSpan and FillVerticalSpan are given as first and last pixel when called through
/// the Figure members, and as first pixel and count when they reach the wrapped figure.
/// </summary>
internal abstract class Canvas4 : BitmapProxy<Figure>, Figure
{
    /// <summary>
    /// The figure given here becomes the wrapped target held by BitmapProxy; Resize replaces it
    /// later, and every forwarding call reads the current target when it runs.
    /// </summary>
    protected Canvas4(Figure figure) : base(figure)
    {
    }

    /// <summary>
    /// This is virtual so a subclass can react to a new target; an override that skips the base
    /// call keeps forwarding to the old figure.
    /// </summary>
    public virtual void Resize(Figure figure)
    {
        wrapped = figure;
    }

    /// <summary>
    /// The stride, device and buffer queries read straight from the wrapped figure and have no
    /// hooks.
    /// </summary>
    public int PixelStride()
    {
        return wrapped.PixelStride();
    }

    public int AbsRowStride()
    {
        return wrapped.AbsRowStride();
    }

    public IFloatCodec GetDevice()
    {
        return wrapped.GetDevice();
    }

    public void SetDevice(IFloatCodec codec)
    {
        wrapped.SetDevice(codec);
    }

    public int RowStride()
    {
        return wrapped.RowStride();
    }

    public float[] GetPixels()
    {
        return wrapped.GetPixels();
    }

    /// <summary>
    /// GetColor goes through the virtual GetPixel, so one override covers every read.
    /// </summary>
    public FloatColor GetColor(int x, int y)
    {
        return GetPixel(x, y);
    }

    public virtual FloatColor GetPixel(int x, int y)
    {
        return wrapped.GetColor(x, y);
    }

    /// <summary>
    /// Raw float value writes go through SetPixelRow, unlike Canvas3, where WriteBytes is itself
    /// the virtual member.
    /// </summary>
    public void WriteValues(int x, int y, float[] data, int offset)
    {
        SetPixelRow(x, y, data, offset);
    }

    public virtual void SetPixelRow(int x, int y, float[] values, int offset)
    {
        wrapped.WriteValues(x, y, values, offset);
    }

    /// <summary>
    /// The whole-figure Draw copies directly, while DrawAt below goes through CopyRegion.
    /// </summary>
    public void Draw(Figure source)
    {
        wrapped.Draw(source);
    }

    public void DrawAt(Figure source, BoundingRect region, int x, int y)
    {
        CopyRegion(source, region, x, y);
    }

    public virtual void CopyRegion(Figure source, BoundingRect sourceRect, int destX, int destY)
    {
        wrapped.DrawAt(source, sourceRect, destX, destY);
    }

    /// <summary>
    /// Here SetPixel is itself virtual, with no separate hook.
    /// </summary>
    public virtual void SetPixel(int x, int y, FloatColor color)
    {
        wrapped.SetPixel(x, y, color);
    }

    /// <summary>
    /// FillColor has no hook, so overrides never see it.
    /// </summary>
    public void FillColor(int x, int y, FloatColor color, byte alpha)
    {
        wrapped.FillColor(x, y, color, alpha);
    }

    /// <summary>
    /// The length becomes an inclusive end: x 10 with length 5 hands FillHorizontalSpan last pixel
    /// 14.
    /// </summary>
    public void FillPixel(int x, int y, int length, FloatColor color)
    {
        FillHorizontalSpan(x, y, x + length - 1, color);
    }

    public virtual void FillHorizontalSpan(int x, int y, int length, FloatColor color)
    {
        wrapped.FillPixel(x, y, length, color);
    }

    /// <summary>
    /// This is the same conversion along y: y 2 with length 3 hands FillVerticalSpan last pixel 4.
    /// </summary>
    public void DrawVerticalLine(int x, int y, int length, FloatColor color)
    {
        FillVerticalSpan(x, y, y + length - 1, color);
    }

    public virtual void FillVerticalSpan(int x, int y, int length, FloatColor color)
    {
        wrapped.DrawVerticalLine(x, y, length, color);
    }

    /// <summary>
    /// FillSpan and BlendRow pass their ints to the hooks in order; for BlendRow the first is the
    /// column and the next two bound the vertical span.
    /// </summary>
    public void FillSpan(int x1, int y, int x2, FloatColor color, byte alpha)
    {
        DrawHorizontalSpan(x1, y, x2, color, alpha);
    }

    public virtual void DrawHorizontalSpan(int x1, int y, int x2, FloatColor color, byte alpha)
    {
        wrapped.FillSpan(x1, y, x2, color, alpha);
    }

    public void BlendRow(int x, int y1, int y2, FloatColor color, byte alpha)
    {
        DrawVerticalSpan(x, y1, y2, color, alpha);
    }

    public virtual void DrawVerticalSpan(int x, int y1, int y2, FloatColor color, byte alpha)
    {
        wrapped.BlendRow(x, y1, y2, color, alpha);
    }

    /// <summary>
    /// The colour-array writes keep count and offset as given, so their hooks get a count, not an
    /// end.
    /// </summary>
    public void WriteColors(int x, int y, int length, FloatColor[] colors, int offset)
    {
        ReadRowPixels(x, y, length, colors, offset);
    }

    public virtual void ReadRowPixels(int x, int y, int count, FloatColor[] pixels, int offset)
    {
        wrapped.WriteColors(x, y, count, pixels, offset);
    }

    public void WriteColorRuns(int x, int y, int length, FloatColor[] colors, int offset)
    {
        ReadColumnPixels(x, y, length, colors, offset);
    }

    public virtual void ReadColumnPixels(int x, int y, int count, FloatColor[] pixels, int offset)
    {
        wrapped.WriteColorRuns(x, y, count, pixels, offset);
    }

    /// <summary>
    /// The coverage writes pass the coverage array and its offset through untouched.
    /// </summary>
    public void BlendSpan(int x, int y, int length, FloatColor color, byte[] coverage, int offset)
    {
        WriteRowBytes(x, y, length, color, coverage, offset);
    }

    public virtual void WriteRowBytes(int x, int y, int count, FloatColor color, byte[] data, int offset)
    {
        wrapped.BlendSpan(x, y, count, color, data, offset);
    }

    public void OverlayColor(int x, int y, int length, FloatColor color, byte[] coverage, int offset)
    {
        WriteColumnBytes(x, y, length, color, coverage, offset);
    }

    public virtual void WriteColumnBytes(int x, int y, int count, FloatColor color, byte[] data, int offset)
    {
        wrapped.OverlayColor(x, y, count, color, data, offset);
    }

    /// <summary>
    /// The mask flag decides nothing in the base bodies; it reaches the wrapped figure as given.
    /// </summary>
    public void WriteMasked(int x, int y, int length, FloatColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask)
    {
        WriteRowPatches(x, y, length, colors, colorOffset, mask, maskOffset, useMask);
    }

    public virtual void WriteRowPatches(int x, int y, int count, FloatColor[] pixels, int pixelOffset, byte[] alpha, int alphaOffset, bool useMask)
    {
        wrapped.WriteMasked(x, y, count, pixels, pixelOffset, alpha, alphaOffset, useMask);
    }

    public void BlendMasked(int x, int y, int length, FloatColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask)
    {
        WriteColumnPatches(x, y, length, colors, colorOffset, mask, maskOffset, useMask);
    }

    public virtual void WriteColumnPatches(int x, int y, int count, FloatColor[] pixels, int pixelOffset, byte[] alpha, int alphaOffset, bool useMask)
    {
        wrapped.BlendMasked(x, y, count, pixels, pixelOffset, alpha, alphaOffset, useMask);
    }
}
