/*
 * Holds drawing settings for a RasterRenderer: the target Surface, an ImageDecoder used as
 * texture, an alpha that starts at 1, a level kept in 1/256 fixed point, and a clip rectangle.
 * Most setters store their value as given. SetLevel rounds its value to fixed point, and
 * SetClipRect passes each edge through FixedMath.@var. The getters for level and scaled texture
 * width convert back by dividing by 256.
 */
#pragma warning disable 420

using System.Windows;

internal class TriangleRasterizer : RasterRenderer
{
    private Surface target;
    private ImageDecoder texture;
    /// <summary>
    /// Stored as value * 256, rounded to the nearest integer.
    /// </summary>
    private int level;
    private double alpha;
    /// <summary>
    /// Stays all zero until SetClipRect is called.
    /// </summary>
    private BoundingRect clipRect;

    public TriangleRasterizer(Surface target, ImageDecoder texture)
    {
        this.target = target;
        this.texture = texture;
        level = 0;
        alpha = 1d;
        clipRect = new BoundingRect(0, 0, 0, 0);
    }

    public void SetTarget(Surface surface)
    {
        target = surface;
    }

    public void SetTexture(ImageDecoder decoder)
    {
        texture = decoder;
    }

    public ImageDecoder GetTexture()
    {
        return texture;
    }

    public void Flush()
    {
    }

    public void SetClipRect(double left, double top, double right, double bottom)
    {
        clipRect.Left = FixedMath.@var(left);
        clipRect.Top = FixedMath.@var(top);
        clipRect.Right = FixedMath.@var(right);
        clipRect.Bottom = FixedMath.@var(bottom);
    }

    public void SetAlpha(double value)
    {
        alpha = value;
    }

    public double GetAlpha()
    {
        return alpha;
    }

    public void SetLevel(double value)
    {
        // Rounding loses precision: 0.5 stores 128 and reads back exactly, while 0.3 stores
        // round(76.8) = 77 and GetLevel returns about 0.3008.
        level = ArrayOps.RoundToNearestInt(value * 256d);
    }

    public double GetLevel()
    {
        return level / 256d;
    }

    public int GetTextureWidth()
    {
        // Returns whatever the decoder's GetKeyOffset reports, and GetTextureHeight uses
        // GetKeyLength in the same way.
        return texture.GetKeyOffset();
    }

    public int GetTextureHeight()
    {
        return texture.GetKeyLength();
    }

    public double GetTextureWidthScaled()
    {
        // The width divided by 256: a reported width of 512 returns 2.0.
        return GetTextureWidth() / 256d;
    }

    public static bool IsSupported()
    {
        // Returns true unconditionally.
        return true;
    }

    public override void DrawClipped(RasterRenderer.ClipTest clipTest, int x1, int y1, int x2, int y2)
    {
    }

    public override void DrawTransformed(RasterRenderer.ClipTest clipTest, int x1, int y1, int x2, int y2, int x3, int y3, int cover)
    {
    }

    public override void DrawRect(int x1, int y1, int x2, int y2, int x3, int y3)
    {
    }

    public override void DrawOutline(Segment segment)
    {
    }

    public override void DrawLine(Segment segment, int x, int y)
    {
    }

    public override void DrawPoints(Segment segment, int x, int y)
    {
    }
}
