/// <summary>
/// Forwards drawing state and stroke iteration to a CpuRasterizer or a GpuRasterizer, picked by the
/// current render mode, which starts as Gpu. Bounds, glyph and NextStroke reach only the rasterizer
/// for the mode in force at the moment of the call, so SetRenderMode must come before SetBounds and
/// SetGlyph for the newly chosen rasterizer to receive them. Stroke width goes to both rasterizers,
/// while opacity and spacing are stored only on the GPU one whatever the mode.
/// </summary>
internal sealed class AffinePlotter : PlotterBase, Canvas2
{
    private CpuRasterizer cpu;
    private GpuRasterizer gpu;
    private RenderModes.RenderMode mode;

    public AffinePlotter()
    {
        this.cpu = new CpuRasterizer();
        this.gpu = new GpuRasterizer();
        this.mode = RenderModes.RenderMode.Gpu;
    }

    public AffinePlotter(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
        : this()
    {
        this.mode = RenderModes.RenderMode.Gpu;
        this.SetBounds(m11, m12, m21, m22, offsetX, offsetY);
    }

    public void Flush()
    {
        this.cpu.Flush();
        this.gpu.Flush();
    }

    public void SetBounds(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
    {
        if (this.mode == RenderModes.RenderMode.Cpu)
        {
            this.cpu.SetBounds(m11, m12, m21, m22, offsetX, offsetY);
            return;
        }
        this.gpu.SetBounds(m11, m12, m21, m22, offsetX, offsetY);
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
        // SetStrokeWidth writes every width to both rasterizers, so reading it back from the CPU
        // one gives the same value in either mode.
        return this.cpu.GetStrokeWidth();
    }

    public void SetOpacity(double opacity)
    {
        // Opacity lives only on the GPU rasterizer, so it is kept and reported even while the mode
        // is Cpu.
        this.gpu.SetOpacity(opacity);
    }

    public double GetOpacity()
    {
        return this.gpu.GetOpacity();
    }

    public void SetSpacing(double spacing)
    {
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
