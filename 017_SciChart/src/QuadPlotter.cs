/// <summary>
/// Forwards quad-shaped drawing state and stroke iteration to a QuadCpuRasterizer or a
/// QuadGpuRasterizer, picked by the current render mode, which starts as Gpu. The quad corners,
/// glyph and NextStroke reach only the rasterizer for the mode in force when they are called, so
/// SetRenderMode must come before SetQuad and SetGlyph for the newly chosen rasterizer to receive
/// them. Stroke width is written to both rasterizers, while opacity and spacing are stored only on
/// the GPU one. A QuadCoords value is unpacked into the same eight-number corner form the other
/// overloads take.
/// </summary>
internal sealed class QuadPlotter : PlotterBase, Canvas2
{
    private QuadCpuRasterizer cpu;
    private QuadGpuRasterizer gpu;
    private RenderModes.RenderMode mode;

    public QuadPlotter()
    {
        this.cpu = new QuadCpuRasterizer();
        this.gpu = new QuadGpuRasterizer();
        this.mode = RenderModes.RenderMode.Gpu;
    }

    public QuadPlotter(double x0, double y0, double x1, double y1, double x2, double y2, double x3, double y3)
        : this()
    {
        this.mode = RenderModes.RenderMode.Gpu;
        this.SetQuad(x0, y0, x1, y1, x2, y2, x3, y3);
    }

    public QuadPlotter(QuadCoords quad)
        : this()
    {
        this.mode = RenderModes.RenderMode.Gpu;
        // The eight QuadCoords entries are read as x0, y0, x1, y1, x2, y2, x3, y3 in that order,
        // matching the eight-argument overload.
        this.SetQuad(quad[0], quad[1], quad[2], quad[3], quad[4], quad[5], quad[6], quad[7]);
    }

    public void Flush()
    {
        this.cpu.Flush();
        this.gpu.Flush();
    }

    public void SetQuad(double x0, double y0, double x1, double y1, double x2, double y2, double x3, double y3)
    {
        if (this.mode == RenderModes.RenderMode.Cpu)
        {
            this.cpu.SetQuad(x0, y0, x1, y1, x2, y2, x3, y3);
            return;
        }
        this.gpu.SetQuad(x0, y0, x1, y1, x2, y2, x3, y3);
    }

    public void SetQuad(QuadCoords quad)
    {
        this.SetQuad(quad[0], quad[1], quad[2], quad[3], quad[4], quad[5], quad[6], quad[7]);
    }

    public void SetRenderMode(RenderModes.RenderMode renderMode)
    {
        this.mode = renderMode;
    }

    public RenderModes.RenderMode GetRenderMode()
    {
        return this.mode;
    }

    public void SetStrokeWidth(double width)
    {
        this.cpu.SetStrokeWidth(width);
        this.gpu.SetStrokeWidth(width);
    }

    public double GetStrokeWidth()
    {
        // Both rasterizers receive every width in SetStrokeWidth, so the CPU one reports the
        // current width in either mode.
        return this.cpu.GetStrokeWidth();
    }

    public void SetOpacity(double opacity)
    {
        this.gpu.SetOpacity(opacity);
    }

    public double GetOpacity()
    {
        return this.gpu.GetOpacity();
    }

    public void SetSpacing(double spacing)
    {
        // Spacing, like opacity, is held only by the GPU rasterizer regardless of the mode.
        this.gpu.SetSpacing(spacing);
    }

    public double GetSpacing()
    {
        return this.gpu.GetSpacing();
    }

    public void SetGlyph(int glyph)
    {
        if (this.mode == RenderModes.RenderMode.Cpu)
        {
            this.cpu.SetGlyph(glyph);
            return;
        }
        this.gpu.SetGlyph(glyph);
    }

    public Iteration.ElementKind NextStroke(out double x, out double y)
    {
        if (this.mode == RenderModes.RenderMode.Cpu)
        {
            return this.cpu.NextStroke(out x, out y);
        }
        return this.gpu.NextStroke(out x, out y);
    }
}
