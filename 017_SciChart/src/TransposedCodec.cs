/// <summary>
/// Wraps a canvas and exposes it with the x and y axes swapped
/// </summary>
internal sealed class TransposedCodec : Canvas3
{
    /// <summary>
    /// Passes the surface to the base class; the axis swap happens only in the overrides below,
    /// each of which forwards to wrapped.
    /// </summary>
    public TransposedCodec(Surface surface) : base(surface)
    {
    }

    /// <summary>
    /// Width and Height trade places, so a wrapped canvas 800 wide and 600 high reports Width 600
    /// and Height 800.
    /// </summary>
    public override int Width
    {
        get { return wrapped.Height; }
    }

    public override int Height
    {
        get { return wrapped.Width; }
    }

    /// <summary>
    /// Coordinates are swapped, so reading (3, 7) here reads (7, 3) of the wrapped canvas.
    /// </summary>
    public override RgbaColor GetPixel(int x, int y)
    {
        return wrapped.GetPixel(y, x);
    }

    public override void ReadPixelBytes(int x, int y, byte[] buffer, int offset)
    {
        wrapped.ReadPixelBytes(y, x, buffer, offset);
    }

    /// <summary>
    /// Forwards to PutPixel rather than SetPixel, with x and y swapped; PutPixel below forwards
    /// back to SetPixel, so the two trade roles across the wrapper.
    /// </summary>
    public override void SetPixel(int x, int y, int length, RgbaColor color)
    {
        wrapped.PutPixel(y, x, length, color);
    }

    public override void PutPixel(int x, int y, int length, RgbaColor color)
    {
        wrapped.SetPixel(y, x, length, color);
    }

    /// <summary>
    /// Same pairing as SetPixel: the masked setter and putter trade roles, and the cover byte
    /// passes through unchanged.
    /// </summary>
    public override void SetPixelMasked(int x, int y, int length, RgbaColor color, byte cover)
    {
        wrapped.PutPixelMasked(y, x, length, color, cover);
    }

    public override void PutPixelMasked(int x, int y, int length, RgbaColor color, byte cover)
    {
        wrapped.SetPixelMasked(y, x, length, color, cover);
    }

    public override void ReadPixelRow(int x, int y, int length, RgbaColor color, byte[] covers, int coverOffset)
    {
        wrapped.WritePixelRow(y, x, length, color, covers, coverOffset);
    }

    public override void WritePixelRow(int x, int y, int length, RgbaColor color, byte[] covers, int coverOffset)
    {
        wrapped.ReadPixelRow(y, x, length, color, covers, coverOffset);
    }

    public override void ReadPixelRowArray(int x, int y, int length, RgbaColor[] colors, int colorOffset)
    {
        wrapped.WritePixelRowArray(y, x, length, colors, colorOffset);
    }

    public override void WritePixelRowArray(int x, int y, int length, RgbaColor[] colors, int colorOffset)
    {
        wrapped.ReadPixelRowArray(y, x, length, colors, colorOffset);
    }

    /// <summary>
    /// The two blend overrides likewise trade roles, forwarding colors, covers, their offsets and
    /// useAlpha unchanged with only x and y swapped.
    /// </summary>
    public override void BlendPixelRow(int x, int y, int length, RgbaColor[] colors, int colorOffset, byte[] covers, int coverOffset, bool useAlpha)
    {
        wrapped.BlendPixelRowAlt(y, x, length, colors, colorOffset, covers, coverOffset, useAlpha);
    }

    public override void BlendPixelRowAlt(int x, int y, int length, RgbaColor[] colors, int colorOffset, byte[] covers, int coverOffset, bool useAlpha)
    {
        wrapped.BlendPixelRow(y, x, length, colors, colorOffset, covers, coverOffset, useAlpha);
    }
}
