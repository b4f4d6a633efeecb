// Stand-in for the render context of the absent native GPU engine. The engine never runs, so no
// such context is made and the drawing providers take their managed path.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Charting2D.Interop;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

/// <summary>
/// Stand-in for the native engine's render context: the batch drawing and the vertex buffers
/// the drawing providers' native path calls, as the engine declares them. None is ever made,
/// since the engine is absent.
/// </summary>
internal abstract class NativeRenderContext : RenderContextBase, IVxRenderContext, IVerticesBuffer
{
    /// <summary>
    /// A palette of the engine, for the colours palette providers give single points.
    /// </summary>
    protected NativeRenderContext(Dictionary<FontCacheKey, ISprite2D> fontCache) : base(fontCache)
    {
    }

    public static BRATETORPalette CreateBRATETORPalette()
    {
        return new BRATETORPalette();
    }

    public abstract void UpdatePenOverrides(IPen2D pen, Color stroke, double opacity);

    /// <summary>
    /// Maps up to <paramref name="count"/> band vertices (mountains and bands) for writing.
    /// </summary>
    public abstract BRATETORMappedVertexData RegisterBandVertices(uint count);

    public abstract void CommitBandVertices();

    /// <summary>
    /// Maps up to <paramref name="count"/> candle vertices (candlesticks and OHLC bars) for writing.
    /// </summary>
    public abstract BRATETORMappedVertexData MapVertexBuffer(uint count);

    public abstract void UnmapVertexBuffer();

    public abstract void BeginFrame();

    public abstract void DrawLinesBatch(XyColorVertex[] points, int count, IPen2D pen, bool isStrips, bool isDigital, bool? isDrawNanAsGaps, BRATETORVertexTransform vertexTransform = null);

    public abstract void DrawSpritesBatch(XySpriteVertex[] points, int count, ISprite2D sprite, ISprite2D strokeSprite = null, BRATETORVertexTransform vertexTransform = null, float centeredAmount = 1.0f);

    public abstract void DrawBandsBatch(XyyBandVertex[] points, int count, IPen2D penA, IPen2D penB, IBrush2D brushP, IBrush2D brushN, bool isDigital, BRATETORVertexTransform vertexTransform = null, BRATETORPalette palette = null);

    public abstract void DrawMountainBatch(XyyBandVertex[] points, int count, IPen2D pen, IBrush2D brush, bool isDigital, BRATETORVertexTransform vertexTransform = null, BRATETORPalette palette = null);

    public abstract void DrawCandlesBatch(XohlcCandleVertex[] points, int count, float width, IPen2D penHigh, IPen2D penLow, IBrush2D brushHigh, IBrush2D brushLow, BRATETORVertexTransform vertexTransform = null);

    public abstract void DrawOhlcBatch(XohlcCandleVertex[] points, int count, float width, IPen2D penHigh, IPen2D penLow, BRATETORVertexTransform vertexTransform = null, bool showOpenTick = true, bool showCloseTick = true);

    public abstract void DrawColumnsBatch(XyColumnVertex[] points, int count, IPen2D pen, IBrush2D brush, BRATETORVertexTransform vertexTransform = null);

    public abstract void SetAxisDirections(float fXDirection, float fYDirection);

    public abstract void DrawRectsBatch(XyRectVertex[] points, int count, ISprite2D sprite, BRATETORVertexTransform vertexTransform = null, VxSpriteAnchor anchorParams = null);

    public abstract void DrawTexture(XyColorTextureVertex[] points, int startIndex, int count, ITexture2D texture, BRATETORVertexTransform vertexTransform = null, TextureFiltering filtering = TextureFiltering.Point);

    public abstract void DrawShapedHeatmap(XyColorTextureVertex[] points, int startIndex, int count, double colorMapMin, double colorMapMax, ITexture2D heightsTexture, ITexture2D gradientTexture, TextureFiltering filtering = TextureFiltering.Point);

    public abstract void SetClipRect(Rect clipRect);

    public abstract uint GetRenderContextSerialId();

    public abstract void UpdateBrush(IBrush2D brushToUpdate, Brush fillBrush, double opacity);

    public abstract ISprite2D CreateTexturedSprite(FrameworkElement fe, TextureFiltering textureFilteringMode);

    public abstract ISprite2D CreateTexturedSprite(WriteableBitmap spriteContent, TextureFiltering textureFilteringMode);

    public abstract void SetHardwareLinesEnabled(bool _bHardwareLinesEnabled);

    public abstract bool GetHardwareLinesEnabled();

    public abstract BRATETORMappedVertexData LockColorVertices(BRATETORLineType lineType, uint count);

    public abstract void UnlockColorVertices(BRATETORLineType lineType);

    public abstract BRATETORMappedVertexData LockColumnVertices(uint count);

    public abstract void UnlockColumnVertices();

    public abstract BRATETORMappedVertexData LockBubbleVertices(uint count);

    public abstract void UnlockBubbleVertices();

    public abstract BRATETORMappedVertexData LockSpritesVertices(uint count);

    public abstract void UnlockSpritesVertices();
}
