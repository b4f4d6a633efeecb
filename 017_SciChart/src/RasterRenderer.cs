/// <summary>
/// Abstract base for raster drawing primitives: subclasses implement the shape-drawing methods,
/// while the base keeps one current colour that LoadTarget converts to RGBA and stores and
/// GetTarget returns, so callers set the colour before drawing.
/// </summary>
internal abstract class RasterRenderer
{
    /// <summary>
    /// Holds the default value of RgbaColor until LoadTarget is first called.
    /// </summary>
    private RgbaColor target;

    protected RasterRenderer()
    {
    }

    public delegate bool ClipTest(int value);

    public abstract void DrawClipped(RasterRenderer.ClipTest clipTest, int x0, int y0, int x1, int y1);

    public abstract void DrawTransformed(RasterRenderer.ClipTest clipTest, int x0, int y0, int x1, int y1, int x2, int y2, int x3);

    public abstract void DrawRect(int x0, int y0, int x1, int y1, int x2, int y2);

    public abstract void DrawOutline(Segment segment);

    public abstract void DrawLine(Segment segment, int x, int y);

    public abstract void DrawPoints(Segment segment, int x, int y);

    public abstract void DrawQuad(Segment segment, int x0, int y0, int x1, int y1);

    /// <returns>The current target colour.</returns>
    public RgbaColor GetTarget()
    {
        return this.target;
    }

    /// <summary>
    /// Sets the specified paint.
    /// </summary>
    /// <param name="paint">The paint.</param>
    public void LoadTarget(IColorValue paint)
    {
        // Replaces the previously stored colour, which GetTarget returns until the next call.
        this.target = paint.ToRgba();
    }
}
