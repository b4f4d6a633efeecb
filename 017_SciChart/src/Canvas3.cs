/*
 * Forwards every drawing call to a wrapped surface and lets subclasses intercept pixel reads and
 * writes by overriding virtual hooks. Each public Surface member either calls the wrapped surface
 * directly or calls one of its own virtual methods, whose base body then forwards to the wrapped
 * surface. A subclass overrides only the hooks, so members that call the wrapped surface directly
 * are never seen by an override. These are FillColor, the one-argument DrawSurface, and the
 * function-coloured FillLine and BlendLine. OnSurfaceChanged can swap the target at any time, and
 * later calls go to the new surface.
 */
using System;

/// <summary>
/// A surface that passes every call on to the surface it wraps. The pixel writes go through
/// virtual methods, so a derived canvas such as ClippedCanvas can change them. The spans of
/// DrawHorizontalSpan and DrawVerticalSpan are given as first and last pixel when called through
/// the Surface members, and as first pixel and count when they reach the wrapped surface.
/// </summary>
internal abstract class Canvas3 : BitmapProxy<Surface>, Surface
{
    /// <summary>
    /// The surface given here becomes the wrapped target held by BitmapProxy until OnSurfaceChanged
    /// replaces it.
    /// </summary>
    protected Canvas3(Surface surface) : base(surface)
    {
    }

    /// <summary>
    /// This is virtual so a subclass can update its own state when the target changes; an override
    /// that skips the base call leaves every forwarded call on the old surface.
    /// </summary>
    public virtual void OnSurfaceChanged(Surface newDrawingSurface)
    {
        wrapped = newDrawingSurface;
    }

    /// <summary>
    /// The format queries and GetPixels read straight from the wrapped surface, so they report its
    /// format and buffer regardless of any override.
    /// </summary>
    public int GetBitsPerPixel()
    {
        return wrapped.GetBitsPerPixel();
    }

    public int GetAbsoluteStride()
    {
        return wrapped.GetAbsoluteStride();
    }

    public GlyphPainter GetFormat()
    {
        return wrapped.GetFormat();
    }

    public void SetFormat(GlyphPainter format)
    {
        wrapped.SetFormat(format);
    }

    public int GetStride()
    {
        return wrapped.GetStride();
    }

    public byte[] GetPixels()
    {
        return wrapped.GetPixels();
    }

    /// <summary>
    /// Reads go through ReadPatch, so one override of ReadPatch applies to every GetColor caller.
    /// </summary>
    public RgbaColor GetColor(int x, int y)
    {
        return ReadPatch(x, y);
    }

    public virtual RgbaColor ReadPatch(int x, int y)
    {
        return wrapped.GetColor(x, y);
    }

    public virtual void WriteBytes(int x, int y, byte[] data, int offset)
    {
        wrapped.WriteBytes(x, y, data, offset);
    }

    public void DrawSurface(Surface source)
    {
        wrapped.DrawSurface(source);
    }

    /// <summary>
    /// The region form goes through BlitRegion, while the one-argument DrawSurface above copies
    /// straight to the wrapped surface without any hook.
    /// </summary>
    public void DrawSurface(Surface source, BoundingRect region, int x, int y)
    {
        BlitRegion(source, region, x, y);
    }

    public virtual void BlitRegion(Surface source, BoundingRect region, int offsetX, int offsetY)
    {
        wrapped.DrawSurface(source, region, offsetX, offsetY);
    }

    /// <summary>
    /// SetPixel is not virtual; override DrawPatchAt to change single-pixel writes.
    /// </summary>
    public void SetPixel(int x, int y, RgbaColor color)
    {
        DrawPatchAt(x, y, color);
    }

    public virtual void DrawPatchAt(int x, int y, RgbaColor color)
    {
        wrapped.SetPixel(x, y, color);
    }

    /// <summary>
    /// FillColor has no hook and always reaches the wrapped surface unchanged.
    /// </summary>
    public void FillColor(int x, int y, RgbaColor color, byte alpha)
    {
        wrapped.FillColor(x, y, color, alpha);
    }

    /// <summary>
    /// The count becomes an inclusive end before the hook is called: x 10 with count 5 hands
    /// DrawHorizontalSpan last pixel 14, so overrides compare x and that end against their bounds.
    /// </summary>
    public void BlendPixel(int x, int y, int count, RgbaColor color)
    {
        DrawHorizontalSpan(x, y, x + count - 1, color);
    }

    public virtual void DrawHorizontalSpan(int x, int y, int length, RgbaColor color)
    {
        wrapped.BlendPixel(x, y, length, color);
    }

    /// <summary>
    /// This is the same conversion along y: y 3 with count 4 hands the hook last pixel 6.
    /// </summary>
    public void DrawVerticalLine(int x, int y, int count, RgbaColor color)
    {
        DrawVerticalSpan(x, y, y + count - 1, color);
    }

    public virtual void DrawVerticalSpan(int x, int y, int length, RgbaColor color)
    {
        wrapped.DrawVerticalLine(x, y, length, color);
    }

    /// <summary>
    /// This function-coloured overload has no hook, unlike the single-colour FillLine below.
    /// </summary>
    public void FillLine(int x1, int y, int x2, Func<int, int, RgbaColor> colorFunction, byte alpha)
    {
        wrapped.FillLine(x1, y, x2, colorFunction, alpha);
    }

    public void FillLine(int x1, int y, int x2, RgbaColor color, byte alpha)
    {
        DrawHorizontalLine(x1, y, x2, color, alpha);
    }

    public virtual void DrawHorizontalLine(int x1, int y, int x2, RgbaColor color, byte alpha)
    {
        wrapped.FillLine(x1, y, x2, color, alpha);
    }

    /// <summary>
    /// BlendRow passes its three ints to the hook in the same order, so its first argument becomes
    /// the column and the next two bound the span.
    /// </summary>
    public void BlendRow(int x1, int x2, int y, RgbaColor color, byte alpha)
    {
        DrawVerticalLine(x1, x2, y, color, alpha);
    }

    public virtual void DrawVerticalLine(int x, int y1, int y2, RgbaColor color, byte alpha)
    {
        wrapped.BlendRow(x, y1, y2, color, alpha);
    }

    /// <summary>
    /// WriteColors and WriteColorRange keep the count as given, so their hooks receive a count, not
    /// an end position.
    /// </summary>
    public void WriteColors(int x, int y, int count, RgbaColor[] colors, int offset)
    {
        DrawRowPatches(x, y, count, colors, offset);
    }

    public virtual void DrawRowPatches(int x, int y, int length, RgbaColor[] colors, int offset)
    {
        wrapped.WriteColors(x, y, length, colors, offset);
    }

    public void WriteColorRange(int x, int y, int count, RgbaColor[] colors, int offset)
    {
        DrawColumnPatches(x, y, count, colors, offset);
    }

    public virtual void DrawColumnPatches(int x, int y, int length, RgbaColor[] colors, int offset)
    {
        wrapped.WriteColorRange(x, y, length, colors, offset);
    }

    /// <summary>
    /// Like the function-coloured FillLine, this overload bypasses the hooks.
    /// </summary>
    public void BlendLine(int x, int y, int count, Func<int, int, RgbaColor> colorFunction, byte[] coverage, int offset)
    {
        wrapped.BlendLine(x, y, count, colorFunction, coverage, offset);
    }

    public void BlendLine(int x, int y, int count, RgbaColor color, byte[] coverage, int offset)
    {
        WriteRowBytes(x, y, count, color, coverage, offset);
    }

    public virtual void WriteRowBytes(int x, int y, int length, RgbaColor color, byte[] data, int offset)
    {
        wrapped.BlendLine(x, y, length, color, data, offset);
    }

    public void BlendSpan(int x, int y, int count, RgbaColor color, byte[] coverage, int offset)
    {
        WriteColumnBytes(x, y, count, color, coverage, offset);
    }

    public virtual void WriteColumnBytes(int x, int y, int length, RgbaColor color, byte[] data, int offset)
    {
        wrapped.BlendSpan(x, y, length, color, data, offset);
    }

    public void WriteRows(int x, int y, int count, RgbaColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask)
    {
        WriteRowPatches(x, y, count, colors, colorOffset, mask, maskOffset, useMask);
    }

    public virtual void WriteRowPatches(int x, int y, int length, RgbaColor[] colors, int colorOffset, byte[] data, int dataOffset, bool useMask)
    {
        wrapped.WriteRows(x, y, length, colors, colorOffset, data, dataOffset, useMask);
    }

    public void BlendRows(int x, int y, int count, RgbaColor[] colors, int colorOffset, byte[] mask, int maskOffset, bool useMask)
    {
        WriteColumnPatches(x, y, count, colors, colorOffset, mask, maskOffset, useMask);
    }

    public virtual void WriteColumnPatches(int x, int y, int length, RgbaColor[] colors, int colorOffset, byte[] data, int dataOffset, bool useMask)
    {
        wrapped.BlendRows(x, y, length, colors, colorOffset, data, dataOffset, useMask);
    }
}
