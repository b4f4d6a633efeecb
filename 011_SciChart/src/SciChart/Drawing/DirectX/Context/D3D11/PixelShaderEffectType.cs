/*
 * Pixel-shader variants an UberOperation selects through PsEffectType. For example,
 * PolyLineContext switches thin, non-antialiased, undashed lines to Ortho.
 */
namespace SciChart.Drawing.DirectX.Context.D3D11
{
    /// <summary>
    /// Enumerates named pixel shader passes.
    /// </summary>
    internal enum PixelShaderEffectType
    {
        AntialiasedLines,
        AntialiasedThickLines,
        NonAntialiasedLines,
        NonAntialiasedThickLines,
        NonAntialiased,
        ScatterPoint,
        Sprite,
        ColoredSprite,
        ColoredPolyline,
        ShadowedStroke,
        Image,
        HeatmapContour,
        Ellipse,
        EllipsePoint,
        Ortho,
    }
}
