/*
 * Numbers the effect techniques for 2D and 3D drawing. The render buffers cast a value to int and
 * pass it to GetTechniqueByIndex, so the declaration order must match the technique order in the
 * effect.
 */
namespace SciChart.Drawing.DirectX.Engine2D.Drawables
{
    /// <summary>
    /// Render_Sprites has value 6 and tags every point-list primitive the sprite buffer adds.
    /// </summary>
    internal enum RenderingTechniqueIndex2D
    {
        Render_WithAntiAliasing_WithoutConnectionsBetweenLines,
        Render_WithAntiAliasing_WithConnectionsBetweenLines,
        Render_WithoutAntiAliasing_WithoutConnectionsBetweenLines,
        Render_WithoutAntiAliasing_WithConnectionsBetweenLines,
        Render_AntiAliasedLineBeginning,
        Render_AntiAliasedLineEnding,
        Render_Sprites,
        Render_ColorSprites,
        Render_TriangleList,
        Render_TriangleListWithTexture,
        Render_TriangleListWithTexturePoint,
        Render_TriangleListWithTextureLinear,
        Render_TriangleListWithTexture_PerPrimitiveMode,
        Render_TriangleListHeightmapContours,
        Render_Ellipses,
        Render_Points,
        Render_Pixels,
        Render_ColorTriangles
    }

    /// <summary>
    /// In the shown code, used only by SetDrawingTechnique3D.
    /// </summary>
    internal enum RenderingTechniqueIndex3D
    {
        Render_SolidColor,
        Render_SolidLitColor,
        Render_InternalWireFrame,
        Render_ExternalWireFrame,
        Render_Sprites,
        Render_StaticHudSprites,
        Render_DynamicHudSprites,
        Render_Contours,
    }
}
