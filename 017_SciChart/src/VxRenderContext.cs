/*
 * Adapts the chart's 2D drawing interface to a native render context that it gets from the
 * singleton RenderEngine. The constructor records the surface's pixel size and, by default, calls
 * BeginFrame to acquire the native context. Dispose hands the context back through EndRender, so
 * drawing calls belong between those two points. Each pen, brush, sprite and texture it creates
 * carries a key built from the engine's init version and DirectX mode, and IsCompatibleType
 * compares that key with the engine's current state. Draw methods unwrap the wrapper pens, brushes
 * and sprites into native handles and forward vertex arrays. The batch methods push an optional
 * vertex transform and pop it in a finally block, and the nested path contexts collect points and
 * emit them when they end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using SciChart.Charting2D.Interop;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

// ReSharper disable RedundantAssignment
// ReSharper disable CompareOfFloatsByEqualityOperator

internal class VxRenderContext : RenderContextBase, IVxRenderContext, IRenderContext2D, IDisposable, IVerticesBuffer
{
    /// <summary>
    /// Null until BeginFrame runs and again after Dispose. The drawing, clipping and lock methods
    /// dereference it without checking, so they require an active frame.
    /// </summary>
    internal BRATETORRenderContext NativeContext { get; private set; }

    /// <summary>
    /// The render target passed to BeginRender and EndRender. Its pixel dimensions fix ViewportSize
    /// at construction.
    /// </summary>
    internal RenderSurfaceBase2 Surface { get; private set; }

    /// <summary>
    /// Captured once from Surface.PixelWidth and PixelHeight in the constructor. Being readonly, it
    /// does not follow later changes to the surface size.
    /// </summary>
    private readonly System.Windows.Size _viewportSize;

    public override System.Windows.Size ViewportSize
    {
        get
        {
            return _viewportSize;
        }
    }
    /// <summary>
    /// Each context owns its own layer collection, created empty in the constructor.
    /// </summary>
    private readonly RenderOperationLayers _layers;
    public override RenderOperationLayers Layers => _layers;

    /// <summary>
    /// The texture atlas dictionary goes to the base class. Passing autoBeginDrawing as false
    /// leaves NativeContext null until the caller invokes BeginFrame itself.
    /// </summary>
    public VxRenderContext(
        RenderSurfaceBase2 renderSurface, 
        Dictionary<FontCacheKey, ISprite2D> textureAtlasContainer, 
        bool autoBeginDrawing = true) : base(textureAtlasContainer)
    {
        this.Surface = renderSurface;
        _viewportSize = new System.Windows.Size(this.Surface.PixelWidth, this.Surface.PixelHeight);            
        _layers = new RenderOperationLayers();
        if (autoBeginDrawing)
        {
            BeginFrame();
        }
    }

    /// <summary>
    /// Idempotent. While a native context is held, a repeated call does nothing, so the engine is
    /// asked for at most one context per frame.
    /// </summary>
    public void BeginFrame()
    {
        if (this.NativeContext == null)
        {
            this.NativeContext = RenderEngine.Instance.BeginRender(this.Surface);
        }
    }

    /// <summary>
    /// Returns the engine's InitVersion, or 0 when the nullable version has no value. For example,
    /// an engine that has not recorded a version yields 0.
    /// </summary>
    public uint GetRenderContextSerialId()
    {
        return RenderEngine.Instance.InitVersion.GetValueOrDefault();
    }


    /// <summary>
    /// Every option is forwarded unchanged. The render-state key stamps the pen with the current
    /// engine version so that IsCompatibleType can check it later.
    /// </summary>
    public override IPen2D CreatePen(
        Color color,
        bool antiAliasing,
        float strokeThickness,
        double opacity = 1.0,
        double[] strokeDashArray = null,
        PenLineCap strokeEndLineCap = PenLineCap.Round)
    {
        return new VisualXcceleratorPen(
            color,
            antiAliasing,
            strokeThickness,
            opacity,
            strokeDashArray,
            strokeEndLineCap,
            CreateRenderStateKey());
    }

    /// <summary>
    /// Builds a solid brush bound to this context with the given colour and opacity, stamped with
    /// the current render-state key.
    /// </summary>
    public override IBrush2D CreateBrush(Color color, double opacity = 1, bool? alphaBlend = null)
    {
        return new VxSolidBrush(this, color, opacity, CreateRenderStateKey());
    }

    /// <summary>
    /// Picks one of three routes. A null brush yields a fully transparent solid brush (alpha 0) at
    /// opacity 1. A SolidColorBrush is reduced to its colour, with both opacities multiplied, so
    /// 0.5 × 0.8 gives 0.4. Any other brush type goes to VxBrush.Create along with the texture
    /// mapping mode.
    /// </summary>
    public override IBrush2D CreateBrush(Brush brush, double opacity = 1, TextureMappingMode textureMappingMode = TextureMappingMode.PerScreen)
    {
        var wpfSolidColorBrush = brush;
        if (wpfSolidColorBrush == null)
        {
            return CreateBrush(Color.FromArgb(0, 0, 0, 0), 1d);
        }

        if (wpfSolidColorBrush is SolidColorBrush s)
        {
            return CreateBrush(s.Color, opacity * s.Opacity);
        }

        return VxBrush.Create(this, brush, opacity, textureMappingMode, CreateRenderStateKey());
    }

    /// <summary>
    /// Pens that are not VisualXcceleratorPen are left untouched without error. The opacity is
    /// narrowed to float before it is applied.
    /// </summary>
    public void UpdatePen(IPen2D pen, Color color, double opacity = 1)
    {
        if (pen is VisualXcceleratorPen pvxPen)
        {
            // The renderer's pen style is always rewritten with the given colour and opacity.
            pvxPen.UpdateStyle(color, (float)opacity);
        }
    }

    /// <summary>
    /// Handles two cases. A VxSolidBrush is recoloured only when sourceBrush is a SolidColorBrush,
    /// and it returns early in either case, so a solid brush never reaches the opacity path below.
    /// A VxBrush changes only its opacity, and sourceBrush is not consulted for it.
    /// </summary>
    public void UpdateBrush(IBrush2D brush, Brush sourceBrush, double opacity = 1)
    {
        if (brush is VxSolidBrush pvxSolidBrush)
        {
            if (sourceBrush is SolidColorBrush wpfSolidBrush)
            {
                pvxSolidBrush.UpdateColor(wpfSolidBrush.Color, opacity * wpfSolidBrush.Opacity);
            }
            return;
        }

        var pvxGradientBrush = brush as VxBrush;
        if (!(pvxGradientBrush is null))
        {
            // The opacity is compared after narrowing to float. Requesting 0.3 compares against
            // 0.3f, and SetOpacity runs only when the two values differ exactly, so an unchanged
            // opacity costs no native call.
            var currentOpacity = pvxGradientBrush.BRATETORBrush.GetOpacity();
            var newOpacity = (float)opacity;
            if (currentOpacity.CompareTo(newOpacity) != 0)
            {
                pvxGradientBrush.BRATETORBrush.SetOpacity(newOpacity);
            }
        }
    }

    /// <summary>
    /// Element sprites use point filtering by default. CreateTexturedSprite can request linear
    /// filtering instead.
    /// </summary>
    public override ISprite2D CreateSprite(FrameworkElement fe)
    {
        return CreateTexturedSprite(fe, TextureFiltering.Point);
    }

    /// <summary>
    /// Bitmap sprites also default to point filtering, mirroring the element overload.
    /// </summary>
    public override ISprite2D CreateSprite(WriteableBitmap spriteContent)
    {
        return CreateTexturedSprite(spriteContent, TextureFiltering.Point);
    }

    /// <summary>
    /// Rasterises the element into a sprite stamped with the render-state key. The cast to
    /// VxElementSprite relies on FromElement returning that type. Only Linear changes the sampler;
    /// any other mode leaves the sampler as the sprite was created.
    /// </summary>
    public ISprite2D CreateTexturedSprite(FrameworkElement fe, TextureFiltering textureFilteringMode)
    {
        ISprite2D sprite = VxElementSprite.FromElement(fe, CreateRenderStateKey());

        if (textureFilteringMode == TextureFiltering.Linear)
        {
            ((VxElementSprite)sprite).Sprite.SetSamplerMode(BRATETORTextureBrushSamplerMode.Linear);
        }

        return sprite;
    }

    /// <summary>
    /// Same as the element overload, but the source is an existing bitmap, read through
    /// VxElementSprite.FromBitmap.
    /// </summary>
    public ISprite2D CreateTexturedSprite(WriteableBitmap spriteContent, TextureFiltering textureFilteringMode)
    {
        ISprite2D sprite = VxElementSprite.FromBitmap(spriteContent, CreateRenderStateKey());

        if (textureFilteringMode == TextureFiltering.Linear)
        {
            ((VxElementSprite)sprite).Sprite.SetSamplerMode(BRATETORTextureBrushSamplerMode.Linear);
        }
        
        return sprite;
    }

    /// <summary>
    /// The clear colour is set to zero in every channel before clearing, so the whole surface ends
    /// up fully transparent rather than keeping any previously set clear colour.
    /// </summary>
    public override void Clear()
    {
        NativeContext.SetClearColor(0.0f, 0.0f, 0.0f, 0.0f);
        NativeContext.Clear();
    }

    /// <summary>
    /// Returns a LinePathContext that already holds the start point. The line is only drawn when
    /// that context is ended or disposed. A pen that is not an IVxPen is rejected with
    /// InvalidOperationException before anything is recorded.
    /// </summary>
    public override IPathDrawingContext BeginLine(IPen2D pen, double startX, double startY)
    {
        if (!(pen is IVxPen pvxPen))
        {
            throw new InvalidOperationException("Specified Pen is not of type IVxPen");
        }

        var drawingContext = new LinePathContext(
            this.NativeContext,
            pvxPen.BRATETORPen);

        drawingContext.Begin(null, startX, startY);
        return drawingContext;
    }

    /// <summary>
    /// The base class clips the two corners in place. Each axis is then ordered so that left ≤
    /// right and top ≤ bottom, because the native call receives a top-left/bottom-right pair. For
    /// example, pt1 (100, 50) and pt2 (20, 80) become left 20, top 50, right 100, bottom 80. A
    /// brush that is not an IVxBrush throws.
    /// </summary>
    public override void FillRectangle(IBrush2D brush, System.Windows.Point pt1, System.Windows.Point pt2, double gradientRotationAngle = 0)
    {
        if (!(brush is IVxBrush iBrush))
        {
            throw new InvalidOperationException("Specified Brush is not of type IVxBrush");
        }

        this.ClipRectangle(ref pt1, ref pt2);
        float left = (float)pt1.X;
        float right = (float)pt2.X;
        if (left > right)
            left.Swap(ref right);

        float top = (float)pt1.Y;
        float bottom = (float)pt2.Y;
        if (top > bottom)
            top.Swap(ref bottom);

        NativeContext.DrawFillRects(new[] {
            left, top,       // Top left corner of the rectangle
            right, bottom   // Bottom right corner of the rectangle
        }, 0, 1, iBrush.BRATETORBrush);
    }

    /// <summary>
    /// The packed ARGB int is turned into a temporary brush, and the using block disposes that
    /// brush after the single fill.
    /// </summary>
    public override void FillRectangle(int color, System.Windows.Point pt1, System.Windows.Point pt2)
    {
        using (var brush = CreateBrush(color.ToColor()))
        {
            FillRectangle(brush, pt1, pt2);
        }
    }

    public override void FillArea(
        IBrush2D brush,
        IEnumerable<Tuple<System.Windows.Point, System.Windows.Point>> lines,
        bool isVerticalChart = false,
        double gradientRotationAngle = 0.0)
    {
        // NOT YET SUPPORTED
    }

    /// <summary>
    /// Either pen or fill may be null, and the native call then receives a null handle for it. A
    /// non-null pen or brush of the wrong type makes GetConcretePenAndBrush throw. One centre is
    /// packed as an x,y pair.
    /// </summary>
    public override void DrawEllipse(IPen2D strokePen, IBrush2D fillBrush, System.Windows.Point center, double width, double height)
    {
        GetConcretePenAndBrush(strokePen, fillBrush, out IVxPen pen, out IVxBrush brush);
        var centres = new float[2];
        centres[0] = (float)center.X;
        centres[1] = (float)center.Y;

        NativeContext.DrawFilledEllipsesWithPen(
            centres,          // Array of x,y coordinates
            0,                // Start index
            1,                // Number of ellipses
            (float)width,
            (float)height,
            brush != null ? brush.BRATETORBrush : null,
            pen != null ? pen.BRATETORPen : null);
    }

    /// <summary>
    /// The centres sequence is enumerated twice, once by Count() and once by foreach. It must yield
    /// the same points both times for the packed array to be filled exactly. Each point fills two
    /// consecutive slots, x then y.
    /// </summary>
    public override void DrawEllipses(IPen2D strokePen, IBrush2D fillBrush, IEnumerable<System.Windows.Point> centres, double width, double height)
    {
        GetConcretePenAndBrush(strokePen, fillBrush, out IVxPen pen, out IVxBrush brush);
        var count = centres.Count();
        var points = new float[count * 2];
        int i = 0;
        foreach (var pt in centres)
        {
            points[i++] = (float)pt.X;
            points[i++] = (float)pt.Y;
        }

        NativeContext.DrawFilledEllipsesWithPen(
            points, // Array of x,y coordinates
            0, // Start index
            count * 2, // Twice the number of ellipses because expecting an array length 
            (float)width,
            (float)height,
            brush != null ? brush.BRATETORBrush : null,
            pen != null ? pen.BRATETORPen : null);
    }

    public override void DrawPixelsVertically(int xLeft, int xRight, int yStartBottom, int yEndTop, IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
    {
        // Not supported yet
    }

    /// <summary>
    /// All four pens and brushes are cast directly. A null argument or a non-Vx type therefore
    /// fails with an exception rather than drawing a partial band. isDigital only chooses
    /// DrawDigitalBandBatch over DrawBandBatch; the arguments are identical.
    /// </summary>
    public void DrawBandsBatch(
        XyyBandVertex[] points,
        int count,
        IPen2D penA,
        IPen2D penB,
        IBrush2D brushP,
        IBrush2D brushN,
        bool isDigital,
        BRATETORVertexTransform vertexTransform = null,
        BRATETORPalette palette = null)
    {
        // The transform is popped in finally so that an exception from a cast or from the native
        // call cannot leave it pushed for later draws.
        try
        {
            vertexTransform?.ApplyTransform();

            var pPenA = ((IVxPen)penA).BRATETORPen;
            var pBrushP = ((IVxBrush)brushP).BRATETORBrush;
            var pPenB = ((IVxPen)penB).BRATETORPen;
            var pBrushN = ((IVxBrush)brushN).BRATETORBrush;
            if (isDigital)
            {
                NativeContext.DrawDigitalBandBatch(
                    points,
                    count,
                    pPenA,
                    pPenB,
                    pBrushP,
                    pBrushN,
                    palette);
            }
            else
            {
                NativeContext.DrawBandBatch(
                    points,
                    count,
                    pPenA,
                    pPenB,
                    pBrushP,
                    pBrushN,
                    palette);
            }
        }
        finally
        {
            vertexTransform?.PopTransform();                
        }
    }

    /// <summary>
    /// Reuses the native band calls with no second pen and the same brush in both fill slots. Only
    /// one outline is drawn, and the fill is the same in either slot. The pen and brush must be
    /// non-null Vx types.
    /// </summary>
    public void DrawMountainBatch(
        XyyBandVertex[] points,
        int count,
        IPen2D pen,
        IBrush2D brush,
        bool isDigital,
        BRATETORVertexTransform vertexTransform = null,
        BRATETORPalette palette = null)
    {
        try
        {
            vertexTransform?.ApplyTransform();

            var pPenA = ((IVxPen)pen).BRATETORPen;
            var pBrush = ((IVxBrush)brush).BRATETORBrush;
            if (isDigital)
            {
                NativeContext.DrawDigitalBandBatch(
                    points,
                    count,
                    pPenA,
                    null,
                    pBrush,
                    pBrush,
                    palette);
            }
            else
            {
                NativeContext.DrawBandBatch(
                    points,
                    count,
                    pPenA,
                    null,
                    pBrush,
                    pBrush,
                    palette);
            }
        }
        finally
        {
            vertexTransform?.PopTransform();                
        }
    }

    /// <summary>
    /// Chooses among three paths. Digital lines ignore both isStrips and isDrawNanAsGaps.
    /// Non-digital lines with isDrawNanAsGaps set use DrawNanLinesBatch. When isDrawNanAsGaps is
    /// null, the plain DrawLinesBatch is used, and that is the only path that honours isStrips.
    /// </summary>
    public void DrawLinesBatch(
        XyColorVertex[] points,
        int count,
        IPen2D pen,
        bool isStrips,
        bool isDigital,
        bool? isDrawNanAsGaps,
        BRATETORVertexTransform vertexTransform = null)
    {
        try
        {
            vertexTransform?.ApplyTransform();

            var pPen = ((IVxPen)pen).BRATETORPen;

            if (isDigital)
            {
                NativeContext.DrawDigitalLinesBatch(points, count, pPen);
            }
            else
            {
                // Sets the pen used for NaN spans. With isDrawNanAsGaps true it is null, so NaN
                // spans get no stroke. With false it is the same pen as the line. With null it is
                // also the line pen, but this variable is not used in that case.
                var pNanStrokePen = isDrawNanAsGaps.HasValue && isDrawNanAsGaps.Value ? null : pPen;

                if (isDrawNanAsGaps.HasValue)
                {
                    NativeContext.DrawNanLinesBatch(points, count, pPen, pNanStrokePen);
                }
                else
                {
                    NativeContext.DrawLinesBatch(isStrips, points, count, pPen);
                }
            }                
        }
        finally
        {
            vertexTransform?.PopTransform();
        }
    }

    /// <summary>
    /// Each Lock method below has an Unlock counterpart, and both forward to the matching native
    /// call. The colour-vertex pair also takes the line type.
    /// </summary>
    public BRATETORMappedVertexData LockColorVertices(BRATETORLineType _lineType, uint count)
    {
        return NativeContext.LockColorVertices(_lineType, count);            
    }

    public void UnlockColorVertices(BRATETORLineType _lineType)
    {
        NativeContext.UnlockColorVertices(_lineType);
    }
    public BRATETORMappedVertexData LockSpritesVertices(uint count)
    {
        return NativeContext.LockSpritesVertices(count);
    }

    public void UnlockSpritesVertices()
    {
        NativeContext.UnlockSpritesVertices();
    }

    public BRATETORMappedVertexData LockBandVertices(uint count)
    {
        return NativeContext.LockBandVertices(count);
    }

    public void UnlockBandVertices()
    {
        NativeContext.UnlockBandVertices();
    }
    /// <summary>
    /// Bubble vertices are served by the native rect-vertex lock rather than a bubble-specific one,
    /// and the unlock mirrors that.
    /// </summary>
    public BRATETORMappedVertexData LockBubbleVertices(uint count)
    {
        return NativeContext.LockRectVertices(count);
    }

    public void UnlockBubbleVertices()
    {
        NativeContext.UnlockRectVertices();
    }

    public BRATETORMappedVertexData LockColumnVertices(uint count)
    {
        return NativeContext.LockColumnVertices(count);
    }

    public void UnlockColumnVertices()
    {
        NativeContext.UnlockColumnVertices();
    }

    public BRATETORMappedVertexData LockCandleVertices(uint count)
    {
        return NativeContext.LockCandleVertices(count);
    }

    public void UnlockCandleVertices()
    {
        NativeContext.UnlockCandleVertices();
    }

    /// <summary>
    /// Each component is cast to uint, which truncates the fraction. X 10.7 becomes 10 and Width
    /// 99.9 becomes 99, so the clip can lose up to a pixel on each edge. Callers are expected to
    /// pass non-negative values.
    /// </summary>
    public void SetClipRect(Rect clipRect)
    {
        uint x = (uint)clipRect.X;
        uint y = (uint)clipRect.Y;
        uint width = (uint) clipRect.Width;
        uint height = (uint)clipRect.Height;
        NativeContext.SetClipRect(x, y, width, height);
    }

    /// <summary>
    /// The main sprite must be an IElementSprite, checked by the Guard call. The stroke sprite is
    /// optional and becomes a null native brush when it is absent or of another type. A zero size
    /// vector is passed here, unlike SpriteBatchPathContext, which passes an explicit size.
    /// </summary>
    public void DrawSpritesBatch(XySpriteVertex[] points, int count, ISprite2D sprite, ISprite2D strokeSprite = null,
        BRATETORVertexTransform vertexTransform = null, float centerAmount = 1f)
    {
        var pvxBitmapSprite = sprite as IElementSprite;
        var pVxBitmapStrokeSprite = strokeSprite as IElementSprite;
        Guard.NotNull(pvxBitmapSprite, nameof(pvxBitmapSprite));
        try
        {
            vertexTransform?.ApplyTransform();

            NativeContext.DrawSpritesBatch(
                points,
                count,
                pvxBitmapSprite.Sprite,
                SELLAVEXVector2.Zero,
                centerAmount,
                strokeBrush: pVxBitmapStrokeSprite != null ? pVxBitmapStrokeSprite.Sprite : null);
        }
        finally
        {
            vertexTransform?.PopTransform();
        }
    }
    /// <summary>
    /// Both pens and both brushes are cast directly, so all four must be non-null Vx objects. The
    /// native call is told to draw the CandleStick type with the given body width.
    /// </summary>
    public void DrawCandlesBatch(
       XohlcCandleVertex[] points,
       int count,
       float width,
       IPen2D penHigh,
       IPen2D penLow,
       IBrush2D brushHigh,
       IBrush2D brushLow,
       BRATETORVertexTransform vertexTransform = null)
    {
        try
        {
            vertexTransform?.ApplyTransform();

            var pPenHigh = ((IVxPen)penHigh).BRATETORPen;
            var pPenLow = ((IVxPen)penLow).BRATETORPen;
            var pBrushHigh = ((IVxBrush)brushHigh).BRATETORBrush;
            var pBrushLow = ((IVxBrush)brushLow).BRATETORBrush;

            NativeContext.DrawCandlesBatch(
                BRATETORCandleType.CandleStick,
                points,
                count,
                width,
                pPenHigh,
                pPenLow,
                pBrushHigh,
                pBrushLow);
        }
        finally
        {
            vertexTransform?.PopTransform();                
        }
    }

    /// <summary>
    /// Sets a flag on the native context, which keeps it for the rest of that context's use.
    /// </summary>
    public void SetHardwareLinesEnabled(bool _bHardwareLinesEnabled)
    {
        NativeContext.SetHardwareLinesEnabled(_bHardwareLinesEnabled);
    }

    public bool GetHardwareLinesEnabled()
    {
        return NativeContext.GethardwareLinesEnabled();
    }

    /// <summary>
    /// Uses the same native candle call as DrawCandlesBatch but with the OHLC type and no brushes.
    /// The tick flags are inverted: bit 0 hides the open tick and bit 1 hides the close tick.
    /// Hiding only the close tick gives 0 | 2 = 2, and hiding both gives 3.
    /// </summary>
    public void DrawOhlcBatch(
        XohlcCandleVertex[] points,
        int count,
        float width,
        IPen2D penHigh,
        IPen2D penLow,
        BRATETORVertexTransform vertexTransform = null,
        bool showOpenTick = true,
        bool showCloseTick = true)
    {
        try
        {
            vertexTransform?.ApplyTransform();

            var pPenHigh = ((IVxPen)penHigh).BRATETORPen;
            var pPenLow = ((IVxPen)penLow).BRATETORPen;
            uint ohlcFlags = (uint)((showOpenTick ? 0 : 1) | (showCloseTick ? 0 : 2));

            NativeContext.DrawCandlesBatch(
                BRATETORCandleType.OHLC,
                points,
                count,
                width,
                pPenHigh,
                pPenLow,
                null,
                null,
                ohlcFlags);
        }
        finally
        {
            vertexTransform?.PopTransform();
        }
    }

    /// <summary>
    /// The two direction values fill the first two components of the vector, and the remaining two
    /// are zero.
    /// </summary>
    public void SetAxisDirections(float fXDirection, float fYDirection)
    {
        var fClipDirection = new SELLAVEXVector4(fXDirection, fYDirection, 0, 0);
        NativeContext.SetAxisDirection(fClipDirection);
    }

    /// <summary>
    /// Unlike the other batches, the pen and brush are pattern-matched. A null or non-Vx pen or
    /// brush becomes a null native handle instead of throwing. The texture scale and offset vector
    /// is a fixed constant passed on every call.
    /// </summary>
    public void DrawColumnsBatch(
        XyColumnVertex[] points,
        int count,
        IPen2D pen,
        IBrush2D brush,
        BRATETORVertexTransform vertexTransform = null)
    {
        try
        {
            vertexTransform?.ApplyTransform();

            var pPen = pen is IVxPen ivPen ? ivPen.BRATETORPen : null;
            var pBrush = brush is IVxBrush ivBrush ? ivBrush.BRATETORBrush : null;

            SELLAVEXVector4 textureScaleAndOffset = new SELLAVEXVector4(0.5f, 0f, 0f, 0f);
            NativeContext.DrawColumnsBatch(
                points,
                count,
                pPen,
                pBrush,
                textureScaleAndOffset);
        }
        finally
        {
            vertexTransform?.PopTransform();
        }
    }

    /// <summary>
    /// The sprite must be an IElementSprite. When anchorParams is null, the overload without
    /// offsets is used. Otherwise AnchorX and AnchorY are packed into the first two components of
    /// the offsets vector.
    /// </summary>
    public void DrawRectsBatch(XyRectVertex[] points, int count, ISprite2D sprite, BRATETORVertexTransform vertexTransform = null, VxSpriteAnchor anchorParams = null)
    {
        var bitmapSprite = sprite as IElementSprite;
        Guard.NotNull(bitmapSprite, nameof(bitmapSprite));
        try
        {
            vertexTransform?.ApplyTransform();
            if (anchorParams == null)
            {
                NativeContext.DrawRectsBatch(points, count, bitmapSprite.Sprite); 
            }
            else
            {
                SELLAVEXVector4 offsets = new SELLAVEXVector4(anchorParams.AnchorX, anchorParams.AnchorY, 0, 0 );
                NativeContext.DrawRectsBatch(points, count, bitmapSprite.Sprite, offsets);
            }
        }
        finally
        {
            vertexTransform?.PopTransform();
        }
    }

    /// <summary>
    /// The PolygonPathContext constructor validates the brush and records the start point. The fill
    /// is only drawn when the context ends.
    /// </summary>
    public override IPathDrawingContext BeginPolygon(IBrush2D brush, double startX, double startY, double gradientRotationAngle = 0)
    {
        return new PolygonPathContext(this, brush, startX, startY);
    }

    /// <summary>
    /// The direct cast throws InvalidCastException for any sprite that is not an IElementSprite.
    /// </summary>
    public override IPathDrawingContext BeginSpriteBatch(ISprite2D sprite, double centerX, double centerY, double? width = null, double? height = null)
    {
        return new SpriteBatchPathContext(this, (IElementSprite)sprite, centerX, centerY, width, height);
    }

    /// <summary>
    /// The texture is bound to this context and stamped with the render-state key, like the pens
    /// and brushes.
    /// </summary>
    public override ITexture2D CreateTexture(int width, int height, TextureFormats textureFormat = TextureFormats.Bgra8)
    {
        return new VxTexture2D(this, width, height, textureFormat, CreateRenderStateKey());
    }

    /// <summary>
    /// A texture that is not a VxTexture2D is silently skipped, whereas the array overload below
    /// throws for the same input. The rectangle is drawn as two triangles, (TL, TR, BR) and (TL,
    /// BR, BL). UV (0,0) maps to the top-left corner and (1,1) to the bottom-right. Every vertex is
    /// opaque white.
    /// </summary>
    public override void DrawTexture(
        ITexture2D texture,
        Rect viewportRect,
        TextureFiltering filtering = TextureFiltering.Point,
        bool isUniform = true)
    {
        var grayscaleTexture = texture as VxTexture2D;
        if (grayscaleTexture == null) return;

        const uint color = 0xFFFFFFFF; // white opaque
        var points = new VertexList<XyColorTextureVertex>();
        points.Add(
            new XyColorTextureVertex
            {
                ColorArgb = color,
                X = (float)viewportRect.Left,
                Y = (float)viewportRect.Top,
                U = 0,
                V = 0,
            });
        points.Add(
            new XyColorTextureVertex
            {
                ColorArgb = color,
                X = (float)viewportRect.Right,
                Y = (float)viewportRect.Top,
                U = 1,
                V = 0,
            });

        points.Add(
            new XyColorTextureVertex
            {
                ColorArgb = color,
                X = (float)viewportRect.Right,
                Y = (float)viewportRect.Bottom,
                U = 1,
                V = 1,
            });

        points.Add(
            new XyColorTextureVertex
            {
                ColorArgb = color,
                X = (float)viewportRect.Left,
                Y = (float)viewportRect.Top,
                U = 0,
                V = 0,
            });

        points.Add(
            new XyColorTextureVertex
            {
                ColorArgb = color,
                X = (float)viewportRect.Right,
                Y = (float)viewportRect.Bottom,
                U = 1,
                V = 1,
            });

        points.Add(
            new XyColorTextureVertex
            {
                ColorArgb = color,
                X = (float)viewportRect.Left,
                Y = (float)viewportRect.Bottom,
                U = 0,
                V = 1,
            });

        // The sampler mode is written onto the texture's own brush, so it remains in effect for
        // later draws of the same texture until the next call sets it again.
        grayscaleTexture.TextureBrush.SetSamplerMode(
            filtering == TextureFiltering.Linear ? BRATETORTextureBrushSamplerMode.Linear : BRATETORTextureBrushSamplerMode.Point);

        if (isUniform)
        {
            NativeContext.DrawTrianglesList(
                points.ItemsArray,
                0,
                points.Count,
                grayscaleTexture.TextureBrush);
        }
        else
        {
            // use if Sparkline is non-uniform
            NativeContext.DrawTrianglesListBlurred(
                points.ItemsArray,
                0,
                points.Count,
                grayscaleTexture.TextureBrush);
        }
    }

    /// <summary>
    /// Draws a caller-built triangle list: count vertices starting at startIndex. A texture of
    /// another type throws ArgumentException. As in the rectangle overload, the filtering mode is
    /// stored on the texture brush.
    /// </summary>
    public void DrawTexture(
        XyColorTextureVertex[] points,
        int startIndex,
        int count,
        ITexture2D texture,
        BRATETORVertexTransform vertexTransform = null,
        TextureFiltering filtering = TextureFiltering.Point)
    {
        var ddTexture = texture as VxTexture2D;
        if (ddTexture == null)
        {
            throw new ArgumentException("Cannot render the specified texture, because it's not supported by current IRenderContext");
        }

        ddTexture.TextureBrush.SetSamplerMode(
            filtering == TextureFiltering.Linear ? BRATETORTextureBrushSamplerMode.Linear : BRATETORTextureBrushSamplerMode.Point);

        NativeContext.DrawTrianglesList(points, startIndex, count, ddTexture.TextureBrush);
    }

    /// <summary>
    /// Both textures must be VxTexture2D, and only the heights texture's sampler follows the
    /// filtering argument. The palette vector carries the minimum and the range, so min 10 and max
    /// 50 give (10, 40, 0, 0). The native call takes the gradient texture before the heights
    /// texture.
    /// </summary>
    public void DrawShapedHeatmap(
        XyColorTextureVertex[] points,
        int startIndex,
        int count,
        double colorMapMin,
        double colorMapMax,
        ITexture2D heightsTexture,
        ITexture2D gradientTexture,
        TextureFiltering filtering = TextureFiltering.Point)
    {
        var ddHeightTexture = heightsTexture as VxTexture2D;
        var ddGradientTexture = gradientTexture as VxTexture2D;
        if (ddHeightTexture == null || ddGradientTexture == null)
        {
            throw new ArgumentException(
                "Cannot render the specified textures, because it's not supported by current IRenderContext");
        }

        ddHeightTexture.TextureBrush.SetSamplerMode(
            filtering == TextureFiltering.Linear ? BRATETORTextureBrushSamplerMode.Linear : BRATETORTextureBrushSamplerMode.Point);

        var cMin = (float)colorMapMin;
        var cMax = (float)colorMapMax;
        SELLAVEXVector4 paletteMinMaxScaleOffset = new SELLAVEXVector4(cMin, cMax - cMin, 0.0f, 0.0f);

        NativeContext.DrawShapedHeatmap(
            points,
            startIndex,
            count,
            ddGradientTexture.SellavexTexture,
            ddHeightTexture.SellavexTexture,
            paletteMinMaxScaleOffset);
    }

    /// <summary>
    /// Only heightsTexture is type-checked. The colour bytes are scaled to 0–1, so R 255 gives 1.0
    /// and 128 gives about 0.502. ParamsA stores the reciprocal of the interval: an interval of 5
    /// gives 0.2, and an interval of 0 gives positive infinity under float division rather than an
    /// exception. The using block disposes the parameter object after the call.
    /// </summary>
    public override void DrawHeightTextureContours(
        ITexture2D texture,
        ITexture2D heightsTexture,
        Rect viewportRect,
        Color color,
        float thickness,
        float interval,
        float offset,
        float zMin,
        float zMax)
    {
        if(!(heightsTexture is VxTexture2D vxHeightTexture))
        {
            throw new ArgumentException("Cannot render the specified texture, because it's not supported by current IRenderContext");
        }
        
        using(var parameters = new BRATETORContourParams())
        {
            parameters.m_vColor.Assign(color.R / 255.0f, color.G / 255.0f, color.B / 255.0f, color.A / 255.0f);
            parameters.m_vParamsA.Assign(thickness, 1.0f / interval, offset, 0.0f);
            parameters.m_vParamsB.Assign(zMin, zMax, 0.0f, 0.0f);

            NativeContext.DrawContours(
                (float)viewportRect.Left, 
                (float)viewportRect.Top, 
                (float)viewportRect.Width, 
                (float)viewportRect.Height, 
                vxHeightTexture.SellavexTexture, 
                parameters);
        }
    }

    /// <summary>
    /// Snapshots the engine's current InitVersion and DirectX mode flag. Resources keep this
    /// snapshot even if the engine is later reinitialised.
    /// </summary>
    internal static PenOptions CreateRenderStateKey()
    {
        return new PenOptions(RenderEngine.Instance.InitVersion, RenderEngine.Instance.IsDirectX9cMode);
    }

    /// <summary>
    /// Returns false for objects that are not IPenStateSource, for objects without Options, and
    /// whenever either the engine version or the object's version is missing. Otherwise both the
    /// version and the DirectX flag must match. A pen created at version 3 reports incompatible
    /// once the engine is at version 4.
    /// </summary>
    public override bool IsCompatibleType<T>(T obj)
    {
        var stateSource = obj as IPenStateSource;
        if (stateSource?.Options == null)
        {
            return false;
        }

        if (!RenderEngine.Instance.InitVersion.HasValue || !stateSource.Options.InitVersion.HasValue)
        {
            return false;
        }

        return stateSource.Options.InitVersion == RenderEngine.Instance.InitVersion &&
            stateSource.Options.UseDirectX == RenderEngine.Instance.IsDirectX9cMode;
    }

    public override void DrawPixelsVertically(int xLeft, int xRight, int[] yCoordinates, IList<int> pixelColorsArgb,
        double opacity, bool isUniform, bool yAxisIsFlipped)
    {
        // NOT IMPLEMENTED YET
    }

    /// <summary>
    /// Returns the surface and native context to the engine, then drops both references. After this
    /// call, drawing through this instance has no native context.
    /// </summary>
    public override void Dispose()
    {
        RenderEngine.Instance.EndRender(Surface, NativeContext);
        this.NativeContext = null;
        Surface = null;

        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Accumulates every point in a single vertex list, giving each one the neutral packed colour.
    /// Begin and MoveTo both append, so the points form one connected strip. That strip is drawn
    /// with the line pen when the context is disposed.
    /// </summary>
    private class LinePathContext : IPathDrawingContext
    {
        private readonly BRATETORRenderContext _pResourceContext;
        private readonly VertexList<XyColorVertex> _vertices;
        private readonly BRATETORPen _pen;
        // ReSharper disable once InconsistentNaming
        private static readonly uint _colorPacked = BRATETORRenderContext.s_uiNeutralColor;

        public LinePathContext(
        BRATETORRenderContext pResContext,
        BRATETORPen pen)
        {
            this._pResourceContext = pResContext;
            _vertices = new VertexList<XyColorVertex>();
            this._pen = pen;
        }

        /// <summary>
        /// This is where the drawing happens: the collected vertices go to the native line batch
        /// with strips enabled.
        /// </summary>
        public void Dispose()
        {
            _pResourceContext.DrawLinesBatch(
                true,
                _vertices.ItemsArray,
                _vertices.Count,
                _pen);
        }

        #region IPathDrawingContext Members

        public IPathDrawingContext Begin(IPathColor color, double x, double y)
        {
            _vertices.Add(new XyColorVertex { X=(float)x, Y=(float)y, ColorArgb = _colorPacked});
            return this;
        }

        public IPathDrawingContext MoveTo(double x, double y)
        {
            _vertices.Add(new XyColorVertex { X = (float)x, Y = (float)y, ColorArgb = _colorPacked });
            return this;
        }


        /// <summary>
        /// Delegates to Dispose, so calling End or Dispose issues the same draw.
        /// </summary>
        public void End()
        {
            Dispose();
        }

        #endregion
    }
    
    /// <summary>
    /// Collects outline points in screen coordinates and only tessellates and fills them when End
    /// runs.
    /// </summary>
    private class PolygonPathContext : IPathDrawingContext
    {
        private readonly VxRenderContext _renderContext;
        private List<Point> _vertices;
        private readonly IVxBrush _brush;

        public PolygonPathContext(VxRenderContext renderContext, IBrush2D brush, double x, double y)
        {
            _renderContext = renderContext;
            this._brush = brush as IVxBrush;

            // A null brush, or one that is not an IVxBrush, fails here at construction rather than
            // at End.
            Guard.NotNull(_brush, ResourceStore.GetString(277923));

            Begin(null, x, y);
        }

        public void Dispose()
        {
            // Close the geometry
            End();
        }

        public IPathDrawingContext Begin(IPathColor color, double x, double y)
        {
            // Replaces the list instead of appending, so calling Begin again discards any points
            // gathered before it.
            _vertices = new List<Point> {new Point(x, y)};

            return this;
        }

        public IPathDrawingContext MoveTo(double x, double y)
        {
            _vertices.Add(new Point(x, y));

            return this;
        }

        /// <summary>
        /// With fewer than three points nothing is drawn. The tessellator returns triangles as
        /// indices into its point array. Each index is expanded into a full vertex, because
        /// DrawTrianglesList takes a flat vertex list; two triangles give six vertices. The
        /// vertices are white with default UVs, and the brush supplies the fill.
        /// </summary>
        public void End()
        {
            // Triangulate the outline, then draw it as a triangle list
            if (_vertices.Count < 3) return;

            PathTessellator tessellator = new PathTessellator();
            var points = new PathVertex[_vertices.Count];
            for (int i = 0; i < _vertices.Count; i++)
            {
                var position = new PathVertexData
                {
                    X = (float)_vertices[i].X,
                    Y = (float)_vertices[i].Y,
                    Z = 0.0f
                };
                points[i] = new PathVertex { Position = position };
            }
            tessellator.SetPoints(points);
            tessellator.SetOptions(PrimitiveTopology.Triangle, VertexLayout.ScreenPoints, 3);
            var indexCount = tessellator.TriangleCount * 3;
            VertexList<XyColorTextureVertex> triangleVertices = new VertexList<XyColorTextureVertex>(indexCount);
            
            for (int t = 0; t < indexCount; ++t)
            {
                var uiVertexIndex = tessellator.Indices[t];
                var sellavexVertex = tessellator.Points[uiVertexIndex].Position;
                var v = new XyColorTextureVertex{
                    ColorArgb = 0xFFFFFFFF,
                    X = sellavexVertex.X,
                    Y = sellavexVertex.Y
                };
                triangleVertices.Add(v);
            }
            
            _renderContext.NativeContext.DrawTrianglesList(
                triangleVertices.ItemsArray,
                0,
                triangleVertices.Count,
                _brush.BRATETORBrush);
        }
    }

    /// <summary>
    /// Records one sprite instance per point. All instances share one size, taken from the
    /// requested width and height or from the sprite itself.
    /// </summary>
    private class SpriteBatchPathContext : IPathDrawingContext
    {
        private readonly VxRenderContext _renderContext;
        private readonly VertexList<XySpriteVertex> _vertices;
        private readonly IElementSprite _sprite;
        private readonly double _w;
        private readonly double _h;

        public SpriteBatchPathContext(
        VxRenderContext renderContext,
        IElementSprite sprite,
        double x,
        double y,
        double? width,
        double? height)
        {
            _renderContext = renderContext;
            _vertices = new VertexList<XySpriteVertex>();
            _sprite = sprite;

            // A missing width or height falls back to the sprite's own dimension independently. A
            // 16×16 sprite with width 24 and no height draws at 24×16.
            _w = width ?? _sprite.Width;
            _h = height ?? _sprite.Height;

            Begin(sprite, x, y);
        }

        /// <summary>
        /// Appends rather than resetting the list, unlike PolygonPathContext, and it ignores the
        /// colour argument. Both packed colours are opaque white.
        /// </summary>
        public IPathDrawingContext Begin(IPathColor color, double x, double y)
        {
            _vertices.Add(new XySpriteVertex((float)x, (float)y, 0xFFFFFFFF, 0xFFFFFFFF));
            return this;
        }

        public void Dispose()
        {
            End();
        }

        public IPathDrawingContext MoveTo(double x, double y)
        {
            _vertices.Add(new XySpriteVertex((float)x, (float)y, 0xFFFFFFFF, 0xFFFFFFFF));
            return this;
        }

        /// <summary>
        /// Sends every recorded point as a sprite of the stored size. The last argument, 0, differs
        /// from DrawSpritesBatch's default centerAmount of 1.
        /// </summary>
        public void End()
        {
            var size = new SELLAVEXVector2((float)_w, (float)_h);

            _renderContext.NativeContext.DrawSpritesBatch(
                _vertices.ItemsArray,
                _vertices.Count,
                _sprite.Sprite,
                size,
                0f);
        }
    }

    /// <summary>
    /// Null inputs are allowed and come back as null outputs, which lets callers draw with only a
    /// stroke or only a fill. A non-null pen or brush of the wrong type throws
    /// InvalidOperationException. Both outputs are set to null first because out parameters must be
    /// assigned on every path.
    /// </summary>
    private void GetConcretePenAndBrush(
        IPen2D pen, IBrush2D brush,
        out IVxPen concretePen, out IVxBrush concreteBrush)
    {
        concretePen = null;
        concreteBrush = null;

        if (pen != null)
        {
            concretePen = pen as IVxPen;
            if (concretePen == null)
            {
                throw new InvalidOperationException(ResourceStore.GetString(278009));
            }
        }

        if (brush != null)
        {
            concreteBrush = brush as IVxBrush;
            if (concreteBrush == null)
            {
                throw new InvalidOperationException(ResourceStore.GetString(277965));
            }
        }
    }
}
