using System;

/// <summary>
/// Fills what a rasteriser covers: with one colour on a byte or float surface, or with the
/// colours a shader generates for each run.
/// </summary>
internal sealed class Painter
{
    /// <summary>
    /// Blends color into surface over every run, scaled by the run's coverage.
    /// </summary>
    public void FillSolid(Surface surface, History rasterizer, Brush2 scanline, RgbaColor color)
    {
        ForEachRun(rasterizer, scanline, (x, y, length, covers, coverIndex) => surface.BlendLine(x, y, length, color, covers, coverIndex));
    }

    /// <summary>
    /// The float counterpart of FillSolid, for a mask.
    /// </summary>
    public void FillSolidMask(Figure mask, History rasterizer, Brush2 scanline, FloatColor color)
    {
        ForEachRun(rasterizer, scanline, (x, y, length, covers, coverIndex) => mask.BlendSpan(x, y, length, color, covers, coverIndex));
    }

    /// <summary>
    /// For every run the shader fills a buffer from the allocator with one colour per pixel, and
    /// the colours are blended into target by the run's coverage.
    /// </summary>
    public void FillShaded(History rasterizer, RasterTable scanline, ClippedCanvas target, Gradient allocator, Shader shader)
    {
        ForEachRun(rasterizer, scanline, (x, y, length, covers, coverIndex) =>
        {
            RgbaColor[] colors = allocator.Allocate(length);
            shader.SampleTiledRow(colors, 0, x, y, length);
            target.WriteRows(x, y, length, colors, 0, covers, coverIndex, false);
        });
    }

    /// <summary>
    /// Sweeps the rasteriser row by row and hands each coverage run to draw: its first pixel, row,
    /// length, and the coverages from coverIndex on.
    /// </summary>
    private static void ForEachRun(History rasterizer, Brush2 scanline, Action<int, int, int, byte[], int> draw)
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
                draw(run.X, y, run.Y, covers, run.Z);
                if (i > 1)
                {
                    run = scanline.GetOffsets();
                }
            }
        }
    }
}
