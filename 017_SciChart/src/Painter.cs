/// <summary>
/// Fills what a rasteriser covers: with one colour on a byte or float surface, or with the
/// colours a shader generates for each run.
/// </summary>
internal sealed class Painter
{
    /// <summary>
    /// Blends color into surface over every run, scaled by the run's coverage.
    /// </summary>
    public void dwk(Surface surface, History rasterizer, Brush2 scanline, RgbaColor color)
    {
        if (!rasterizer.IsActive())
        {
            return;
        }

        scanline.Reserve(rasterizer.GetWidth(), rasterizer.GetDepth());
        while (rasterizer.Matches(scanline))
        {
            int y = scanline.GetLength();
            byte[] covers = scanline.ToArray();
            IntVector3 run = scanline.GetDimensions();
            for (int i = scanline.GetCount(); i > 0; i--)
            {
                surface.BlendLine(run.X, y, run.Y, color, covers, run.Z);
                if (i > 1)
                {
                    run = scanline.GetOffsets();
                }
            }
        }
    }

    /// <summary>
    /// The float counterpart of dwk, for a mask.
    /// </summary>
    public void dwl(Figure mask, History rasterizer, Brush2 scanline, FloatColor color)
    {
        if (!rasterizer.IsActive())
        {
            return;
        }

        scanline.Reserve(rasterizer.GetWidth(), rasterizer.GetDepth());
        while (rasterizer.Matches(scanline))
        {
            int y = scanline.GetLength();
            byte[] covers = scanline.ToArray();
            IntVector3 run = scanline.GetDimensions();
            for (int i = scanline.GetCount(); i > 0; i--)
            {
                mask.BlendSpan(run.X, y, run.Y, color, covers, run.Z);
                if (i > 1)
                {
                    run = scanline.GetOffsets();
                }
            }
        }
    }

    /// <summary>
    /// For every run the shader fills a buffer from the allocator with one colour per pixel, and
    /// the colours are blended into target by the run's coverage.
    /// </summary>
    public void dwq(History rasterizer, RasterTable scanline, ClippedCanvas target, Gradient allocator, Shader shader)
    {
        if (!rasterizer.IsActive())
        {
            return;
        }

        scanline.Reserve(rasterizer.GetWidth(), rasterizer.GetDepth());
        while (rasterizer.Matches(scanline))
        {
            int y = scanline.GetLength();
            byte[] covers = scanline.ToArray();
            IntVector3 run = scanline.GetDimensions();
            for (int i = scanline.GetCount(); i > 0; i--)
            {
                RgbaColor[] colors = allocator.Allocate(run.Y);
                shader.SampleTiledRow(colors, 0, run.X, y, run.Y);
                target.WriteRows(run.X, y, run.Y, colors, 0, covers, run.Z, false);
                if (i > 1)
                {
                    run = scanline.GetOffsets();
                }
            }
        }
    }
}
