/*
 * Extends IRenderContext2D with batch calls, each drawing a typed vertex array up to a count, with
 * an optional BRATETORVertexTransform that defaults to null. It also adds a frame start, axis
 * directions, a clip rectangle, a serial id, brush updates, textured sprites and a hardware-lines
 * switch.
 */
using System.Windows;

using SciChart.Charting2D.Interop;
using SciChart.Data;
using SciChart.Drawing.VisualXcceleratorRasterizer;

namespace SciChart.Drawing.Common
{
    public interface IVxRenderContext : IRenderContext2D
    {
        void BeginFrame();

        /// <summary>
        /// isDrawNanAsGaps is a nullable bool, unlike isStrips and isDigital.
        /// </summary>
        void DrawLinesBatch(XyColorVertex[] points, int count, IPen2D pen, bool isStrips, bool isDigital, bool? isDrawNanAsGaps, BRATETORVertexTransform vertexTransform = null);

        /// <summary>
        /// centeredAmount defaults to 1.0f.
        /// </summary>
        void DrawSpritesBatch(XySpriteVertex[] points, int count, ISprite2D sprite, ISprite2D strokeSprite = null, BRATETORVertexTransform vertexTransform = null, float centeredAmount = 1.0f);

        /// <summary>
        /// Bands take two pens and two brushes, and the palette is optional.
        /// </summary>
        void DrawBandsBatch(XyyBandVertex[] points, int count, IPen2D penA, IPen2D penB, IBrush2D brushP, IBrush2D brushN, bool isDigital, BRATETORVertexTransform vertexTransform = null, BRATETORPalette palette = null);

        void DrawMountainBatch(XyyBandVertex[] points, int count, IPen2D pen, IBrush2D brush, bool isDigital, BRATETORVertexTransform vertexTransform = null, BRATETORPalette palette = null);

        void DrawCandlesBatch(XohlcCandleVertex[] points, int count, float width, IPen2D penHigh, IPen2D penLow, IBrush2D brushHigh, IBrush2D brushLow, BRATETORVertexTransform vertexTransform = null);

        /// <summary>
        /// Open and close ticks are shown unless the caller passes false.
        /// </summary>
        void DrawOhlcBatch(XohlcCandleVertex[] points, int count, float width, IPen2D penHigh, IPen2D penLow, BRATETORVertexTransform vertexTransform = null, bool showOpenTick = true, bool showCloseTick = true);

        void DrawColumnsBatch(XyColumnVertex[] points, int count, IPen2D pen, IBrush2D brush, BRATETORVertexTransform vertexTransform = null);

        void SetAxisDirections(float fXDirection, float fYDirection);

        void DrawRectsBatch(XyRectVertex[] points, int count, ISprite2D sprite, BRATETORVertexTransform vertexTransform = null, VxSpriteAnchor anchorParams = null);

        /// <summary>
        /// Unlike the base DrawTexture, takes a vertex array with startIndex and count.
        /// </summary>
        void DrawTexture(XyColorTextureVertex[] points, int startIndex, int count, ITexture2D texture, BRATETORVertexTransform vertexTransform = null, TextureFiltering filtering = TextureFiltering.Point);

        /// <summary>
        /// Takes a color map range plus separate heights and gradient textures.
        /// </summary>
        void DrawShapedHeatmap(XyColorTextureVertex[] points, int startIndex, int count, double colorMapMin, double colorMapMax, ITexture2D heightsTexture, ITexture2D gradientTexture, TextureFiltering filtering = TextureFiltering.Point);
        
        void SetClipRect(Rect clipRect);

        uint GetRenderContextSerialId();

        void UpdateBrush(IBrush2D brushToUpdate, System.Windows.Media.Brush fillBrush, double opacity);

        /// <summary>
        /// These overloads take the same inputs as CreateSprite and add a filtering mode.
        /// </summary>
        ISprite2D CreateTexturedSprite(FrameworkElement fe, TextureFiltering textureFilteringMode);

        ISprite2D CreateTexturedSprite(System.Windows.Media.Imaging.WriteableBitmap spriteContent, TextureFiltering textureFilteringMode);

        /// <summary>
        /// The hardware-lines flag has this setter and the matching getter below.
        /// </summary>
        void SetHardwareLinesEnabled(bool _bHardwareLinesEnabled);

        bool GetHardwareLinesEnabled();
    }
}
