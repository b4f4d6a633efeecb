using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Data;
using SciChart.Drawing.Common;
using SciChart.Drawing.DirectX.Context.D3D11;

/// <summary>
/// Provides a render context for the DirectX rendering implementation
/// </summary>
[Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\nThis has been replaced with our new in-house DirectX rendering engine.\nTo enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.", false)]
internal class DirectXRenderContext2D : RenderContextBase, IDirectXRenderContext, IRenderContext2D, IDisposable, IExtremeRenderContext2D
{
    private readonly Size _viewportSize;
    private readonly D3DSurfaceRenderer _resourceContainers;
    private readonly long _renderContextId;
    private readonly RenderOperationLayers _layers = new RenderOperationLayers();

    private StrokeRenderPass _renderPrimitiveRenderOp;
    private BrushGeometryWriter _primitiveRenderOp;
    private LineRenderPass _lineRenderOp;
    private GeometryRenderer _spriteRenderOp;
    private ColoredSpritePass _coloredSpriteRenderOp;
    private LineStrokePass _ellipsePrimitiveRenderOp;
    private LineSeriesRenderer _heatmapPixelsVerticalRenderOp;

    private IPen2D _lastDrawingPen;
    private VertexBatch _lastDrawnItem;
    private bool _drawPrimitivesAsSingleDrawCall;
    private readonly List<VertexBatch> _globalRenderOpArr = new List<VertexBatch>();

    public DirectXRenderContext2D(D3DSurfaceRenderer resourceContainer, long renderContextId, Dictionary<FontCacheKey, ISprite2D> fontCacheRef) : base(fontCacheRef)
    {
        this._renderContextId = renderContextId;
        _resourceContainers = resourceContainer;
        Guard.NotNull(_resourceContainers, StringResources.GetString(33067));
        _viewportSize = new Size(this._resourceContainers.Width, this._resourceContainers.Height);
        // Order matters here. The render target, depth target, clear and viewport must all be
        // bound before any pass maps its vertex buffer or queues draws, or the first flush would
        // draw into whatever target was bound before.
        DirectXRenderContext.Instance.SetRenderTarget(this._resourceContainers.RenderTargetView);
        DirectXRenderContext.Instance.SetDepthTarget(this._resourceContainers.DepthStencilView);
        DirectXRenderContext.Instance.ClearTargets(this._resourceContainers.ClearColor);
        DirectXRenderContext.Instance.SetViewport(0, 0, this._resourceContainers.Width, this._resourceContainers.Height);
        _renderPrimitiveRenderOp = DirectXRenderContext.Instance.StrokePass;
        _primitiveRenderOp = DirectXRenderContext.Instance.PrimitivePass;
        _spriteRenderOp = DirectXRenderContext.Instance.SpritePass;
        _coloredSpriteRenderOp = DirectXRenderContext.Instance.ColoredSpritePass;
        _ellipsePrimitiveRenderOp = DirectXRenderContext.Instance.EllipsePass;
        _heatmapPixelsVerticalRenderOp = DirectXRenderContext.Instance.PixelColumnPass;
        _lineRenderOp = DirectXRenderContext.Instance.LinePass;
        // The list is rebuilt on every construction because the passes are shared from the
        // DirectXRenderContext singleton. Every pass must be in it, or Dispose would skip flushing
        // it.
        this._globalRenderOpArr.Clear();
        this._globalRenderOpArr.Add(this._spriteRenderOp);
        this._globalRenderOpArr.Add(this._coloredSpriteRenderOp);
        this._globalRenderOpArr.Add(this._primitiveRenderOp);
        this._globalRenderOpArr.Add(this._lineRenderOp);
        this._globalRenderOpArr.Add(this._renderPrimitiveRenderOp);
        this._globalRenderOpArr.Add(this._ellipsePrimitiveRenderOp);
        this._globalRenderOpArr.Add(this._heatmapPixelsVerticalRenderOp);

        // Each pass gets the current viewport size and a mapped vertex buffer, so later Write
        // calls have somewhere to go without a further map.
        foreach (var op in this._globalRenderOpArr)
        {
            op.ViewSize = this.ViewportSize;
            op.MapVertexBuffer();
        }
    }

    private void SendLog(string message, params object[] args)
    {
    }

    /// <summary>
    /// A layer identifier dictating the order in which render operations are performed
    /// </summary>
    public override RenderOperationLayers Layers
    {
        get
        {
            return _layers;
        }
    }

    /// <summary>
    /// Gets the size of the viewport being render to
    /// </summary>
    public override Size ViewportSize
    {
        get
        {
            return _viewportSize;
        }
    }

    /// <summary>
    /// Clears the surface being rendered to
    /// </summary>
    public override void Clear()
    {
        DirectXRenderContext.Instance.ClearTargets(new SharpDX.Color4(0.0f, 0.0f, 0.0f, 0.0f));
    }

    /// <summary>
    /// Creates a brush object from the specified <see cref="System.Windows.Media.Color"/> instance
    /// </summary>
    /// <param name="color">A color dictating the color of the <see cref="IBrush2D"/> object to create</param>
    /// <param name="opacity"></param>
    /// <param name="alphaBlend"></param>
    /// <returns>A <see cref="IBrush2D"/> implementation representing the specified color</returns>
    public override IBrush2D CreateBrush(Color color, double opacity = 1.0f, bool? alphaBlend = null)
    {
        return new ColorBrush(color, opacity, true);
    }

    /// <summary>
    /// Creates a brush object from the specified <see cref="System.Windows.Media.Brush"/> instance
    /// </summary>
    /// <param name="brush">A <see cref="Brush"/> describing the brush to create</param>
    /// <param name="opacity"></param>
    /// <param name="mappingMode"></param>
    /// <returns>A <see cref="IBrush2D"/> implementation representing the specified brush</returns>
    public override IBrush2D CreateBrush(Brush brush, double opacity = 1.0f, TextureMappingMode mappingMode = TextureMappingMode.Absolute)
    {
        // Ensure the brush is set
        if (brush == null)
        {
            // A null brush gives a fully transparent solid brush rather than throwing, so a null
            // fill draws nothing.
            return this.CreateBrush(Color.FromArgb(0, 0, 0, 0));
        }

        // If the brush is a solid color brush, create a solid color .NET brush instead of a brush object
        var colorBrush = brush as SolidColorBrush;

        if (colorBrush != null)
        {
            // Opacities multiply. For example, a brush opacity of 0.8 with a requested opacity of
            // 0.5 gives 0.4.
            var newOpacity = opacity * colorBrush.Opacity;
            return this.CreateBrush(colorBrush.Color, newOpacity);
        }
        else
        {
            // The brush is cloned so that scaling its opacity never changes the caller's WPF
            // brush.
            var clonedBrush = brush.Clone();
            clonedBrush.Opacity *= opacity;

            return new TextureBrush(this, clonedBrush, _resourceContainers, mappingMode);
        }
    }

    /// <summary>
    /// Fills the specified viewport-based rectangle with the specified brush.
    /// </summary>
    /// <param name="brush">An <see cref="IBrush2D"/> describing the color/pattern the viewport rectangle is to be filled with</param>
    /// <param name="pt1">A point instance representing the top-left viewport-based corner of the rectangle to fill</param>
    /// <param name="pt2">A point instance representing the bottom-right viewport-based corner of the rectangle to fill</param>
    /// <param name="gradientRotationAngle"></param>
    public override void FillRectangle(IBrush2D brush, Point pt1, Point pt2, double gradientRotationAngle = 0.0f)
    {
        // The corners are clipped to the viewport before the pass is chosen, so the rectangle that
        // gets batched already lies within the render target.
        this.ClipRectangle(ref pt1, ref pt2);
        this.BeginStateChange(this._primitiveRenderOp);

        this._primitiveRenderOp.AddBrushLine(brush, pt1, pt2, gradientRotationAngle);
    }

    /// <summary>
    /// Fills the area representing the expansion or difference between the lines specified in 2D viewport-space with the specified brush/pattern
    /// </summary>
    /// <param name="brush">An <see cref="IBrush2D"/> describing the color/pattern the area is to be filled with</param>
    /// <param name="lines">A collection of tuples defining which lines constitute the area</param>
    /// <param name="gradientRotationAngle"></param>
    /// <param name="isVerticalChart"></param>
    /// <remarks>This method is used for 'expansion' charts, or where a fill between two lines should be rendered</remarks>
    public override void FillArea(IBrush2D brush, IEnumerable<Tuple<Point, Point>> lines, bool isVerticalChart = false, double gradientRotationAngle = 0.0f)
    {
        BeginStateChange(this._primitiveRenderOp);
        this._primitiveRenderOp.AddBrushSegments(brush, lines, gradientRotationAngle, isVerticalChart);
    }

    /// <summary>
    /// Creates a <see cref="IPen2D"/> ready for use with this drawing context
    /// </summary>
    /// <param name="color">The color of the pen to create</param>
    /// <param name="antiAliasing">A boolean indicating whether to enable pen anti-aliasing</param>
    /// <param name="strokeThickness">A float representing the thickness of the pen</param>
    /// <param name="opacity"></param>
    /// <param name="strokeDashArray"></param>
    /// <param name="strokeEndLineCap"></param>
    /// <returns>A <see cref="IPen2D"/> implementation, which can be used to draw lines or outline objects</returns>
    public override IPen2D CreatePen(Color color, bool antiAliasing, float strokeThickness, double opacity = 1.0f, double[] strokeDashArray = null, PenLineCap strokeEndLineCap = PenLineCap.Round)
    {
        return new StrokePen(color, antiAliasing, strokeThickness, opacity, strokeDashArray);
    }

    /// <summary>
    /// Sets a boolean indicating whether primitives are drawn immediately or in batches. In most cases when drawing many items, the drawing can be more
    /// efficient when the primitives are cached and drawn as a batch with one draw call
    /// </summary>
    /// <param name="bEnabled">A boolean value to disable or enable caching of primitives</param>
    public override void SetPrimitivesCachingEnabled(bool bEnabled)
    {
        // Repeating the current setting is a no-op, so a pending batch is not flushed for nothing.
        if (bEnabled == this._drawPrimitivesAsSingleDrawCall)
        {
            return; // nothing to do
        }

        this._drawPrimitivesAsSingleDrawCall = bEnabled;

        // Only a switch to enabled flushes the pending pass, so primitives queued before the
        // switch draw before the cached batch that follows. A switch to disabled leaves them in
        // place, and the next state change flushes them.
        if (this._lastDrawnItem == null || this._drawPrimitivesAsSingleDrawCall == false)
        {
            return;
        }

        // The buffer is remapped straight after the flush so the same pass can keep taking
        // vertices.
        this._lastDrawnItem.Flush();
        this._lastDrawnItem.MapVertexBuffer();
    }

    /// <summary>
    /// Draws a series of pixels arranged in a one pixel wide vertical rectangle. This is useful for heatmaps where separate rows of pixels are used to fill the heatmap
    /// </summary>
    /// <param name="xLeft">An x-coordinate dictating where the left-hand edge of the rectangle should start</param>
    /// <param name="xRight"></param>
    /// <param name="yStartBottom">A y-coordinate dictating where the bottom edge of the rectangle should start</param>
    /// <param name="yEndTop">A y-coordinate dictating where the top edge of the rectangle should end</param>
    /// <param name="pixelColorsArgb">An array representing a series of pixel colors to apply to the heatmap-rectangle</param>
    /// <param name="opacity"></param>
    /// <param name="yAxisIsFlipped"></param>
    /// <remarks>Drawing the pixels of a bitmap one pixel at a time is inefficient and consumes a large amount of fillrate and memory bandwidth. This method provides an alternative method</remarks>
    public override void DrawPixelsVertically(int xLeft, int xRight, int yStartBottom, int yEndTop, IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
    {
        this.BeginStateChange(this._heatmapPixelsVerticalRenderOp);
        this._heatmapPixelsVerticalRenderOp.AddScaledLineBatch(xLeft, yStartBottom, yEndTop, pixelColorsArgb, opacity, yAxisIsFlipped);
    }

    /// <summary>
    /// Draws a series of pixels arranged in vertical lines anti-aliased with ARGB values containing the colors of the top and bottom pixel center
    /// </summary>
    public override void DrawPixelsVertically(int xLeft, int xRight, int[] yCoordinates, IList<int> pixelColorsArgb, double opacity, bool isUniform, bool yAxisIsFlipped)
    {
        this.BeginStateChange(this._heatmapPixelsVerticalRenderOp);
        this._heatmapPixelsVerticalRenderOp.AddSegments(xLeft, yCoordinates, pixelColorsArgb, opacity, isUniform, yAxisIsFlipped);
    }

    /// <summary>
    /// Creates an <see cref="ISprite2D"/> from an arbitrary <see cref="FrameworkElement"/> containing the XAML markup for the sprite
    /// </summary>
    /// <param name="fe">A <see cref="FrameworkElement"/> instance representing an arbitrary XAML markup constructed UIElement to render to a bitmap</param>
    /// <returns>An <see cref="ISprite2D"/> containing the sprite</returns>
    public override ISprite2D CreateSprite(FrameworkElement fe)
    {
        return new ElementSprite(this, fe, this._resourceContainers, this._renderContextId);
    }

    /// <summary>
    /// Creates an <see cref="ISprite2D"/> from a <see cref="WriteableBitmap"/> containing the image for the sprite
    /// </summary>
    /// <param name="spriteContent">A <see cref="WriteableBitmap"/> instance holding the sprite image</param>
    /// <returns>An <see cref="ISprite2D"/> containing the sprite</returns>
    public override ISprite2D CreateSprite(WriteableBitmap spriteContent)
    {
        return new WriteableBitmapSprite(this, spriteContent, this._resourceContainers, this._renderContextId);
    }

    /// <summary>
    /// Draws an ellipse with the center at the viewport point specified and the desired height/width. Optionally an <see cref="IPen2D"/> or <see cref="IBrush2D"/> can
    /// be specified to stroke/fill the ellipse. Any missing parameters will not draw the section of the ellipse.
    /// </summary>
    /// <param name="strokePen">An instance of <see cref="IPen2D"/> used to stroke the ellipse or null to omit stroking the ellipse</param>
    /// <param name="fillBrush"></param>
    /// <param name="center">A system.Windows Point used as the ellipse center</param>
    /// <param name="width">The width of the ellipse to draw</param>
    /// <param name="height">The height of the ellipse to draw</param>
    public override void DrawEllipse(IPen2D strokePen, IBrush2D fillBrush, Point center, double width, double height)
    {
        // The pen is passed along so that switching between ellipse pens flushes the ellipses
        // already queued under the old pen.
        this.BeginStateChange(this._ellipsePrimitiveRenderOp, strokePen);
        this._ellipsePrimitiveRenderOp.AddStrokePoint(width, height, center, fillBrush, strokePen);
    }

    /// <summary>
    /// Draws a series of ellipses at positions and with desired height/width.
    /// Optionally an <see cref="IPen2D"/> or <see cref="IBrush2D"/> can
    /// be specified to stroke/fill the ellipse.
    /// Any missing parameters will not draw the section of the ellipse.
    /// </summary>
    /// <param name="strokePen">An instance of <see cref="IPen2D"/> used to stroke the ellipse or null to omit stroking the ellipse</param>
    /// <param name="fillBrush"></param>
    /// <param name="centres">System.Windows Points used as the ellipse centers</param>
    /// <param name="width">The width of the ellipse to draw</param>
    /// <param name="height">The height of the ellipse to draw</param>
    public override void DrawEllipses(IPen2D strokePen, IBrush2D fillBrush, IEnumerable<Point> centres, double width, double height)
    {
        this.BeginStateChange(this._ellipsePrimitiveRenderOp, strokePen);
        this._ellipsePrimitiveRenderOp.AddStrokeBatches((float)width, (float)height, centres, fillBrush, strokePen);
    }

    /// <summary>
    /// Begins drawing a 2D line, using the specified <see cref="IPen2D"/> and a coordinate pair
    /// for the start of the line. Use the returned <see cref="IPathDrawingContext"/>
    /// to specify additional drawing commands such as 'MoveTo'
    /// </summary>
    /// <param name="pen">An <see cref="IPen2D"/> to draw the 2D line with</param>
    /// <param name="startX">The starting x-coordinate of the 2D line</param>
    /// <param name="startY">The starting y-coordinate of the 2D line</param>
    /// <returns>An instance of <see cref="IPathDrawingContext"/> which can be used to specify additional drawing commands</returns>
    public override IPathDrawingContext BeginLine(IPen2D pen, double startX, double startY)
    {
        // Dashed pens need a running dash position per vertex, which only the variable width
        // context writes. Both contexts cast the pen to StrokePen, so only pens from CreatePen are
        // expected here.
        return pen.HasDashes == false ? (IPathDrawingContext)new LineDrawingContext((StrokePen)pen, this, startX, startY) :
            (IPathDrawingContext)new VariableWidthLineDrawingContext((StrokePen)pen, this, startX, startY);
    }

    /// <summary>
    /// Draws a filled polygon using the specified <see cref="IBrush2D"/> and a coordinate pair
    /// for the start of the polygon. Use the returned <see cref="IPathDrawingContext"/>
    /// to specify additional drawing commands such as 'Line To' to build more complex polygons
    /// </summary>
    /// <param name="brush">An <see cref="IBrush2D"/> to fill the polygon with</param>
    /// <param name="startX">The starting x-coordinate of the polygon</param>
    /// <param name="startY">The starting y-coordinate of the polygon</param>
    /// <param name="gradientRotationAngle">The angle of the underlying texture in the brush</param>
    /// <returns>An instance of <see cref="IPathDrawingContext"/> which can be used to specify additional drawing commands</returns>
    public override IPathDrawingContext BeginPolygon(IBrush2D brush, double startX, double startY, double gradientRotationAngle = 0.0f)
    {
        return new PolygonDrawingContext(brush, this, startX, startY) { GradientRotationAngle = gradientRotationAngle };
    }

    /// <summary>
    /// Begins a batch of sprites drawn at several points, using the specified <see cref="ISprite2D"/> and a coordinate pair
    /// for the first sprite. Use the returned <see cref="IPathDrawingContext"/>
    /// to specify additional drawing commands such as 'MoveTo'
    /// </summary>
    /// <param name="sprite">An <see cref="ISprite2D"/> to draw</param>
    /// <param name="centerX">A double dictating the center x-coordinate of the sprite</param>
    /// <param name="centerY">A double dictating the center y-coordinate of the sprite</param>
    ///<param name="width">Width</param>
    ///<param name="height">Height</param>
    /// <returns>An instance of <see cref="IPathDrawingContext"/> which can be used to specify additional drawing commands</returns>
    public override IPathDrawingContext BeginSpriteBatch(ISprite2D sprite, double centerX, double centerY, double? width = null, double? height = null)
    {
        // The sprite must be a BitmapSprite, because its texture and shader resource view are read
        // when the batch ends.
        return new SpriteBatchDrawingContext((BitmapSprite)sprite, this, centerX, centerY, width, height);
    }

    public void BeginScene()
    {
        ((SharpDX.Direct3D9.Device)DirectXRenderContext.Instance.Direct3D9Device).BeginScene();
    }

    public void EndScene()
    {
        ((SharpDX.Direct3D9.Device)DirectXRenderContext.Instance.Direct3D9Device).EndScene();
    }

    /// <summary>
    /// Releases all resources used by the <see cref="DirectXRenderContext2D"/>
    /// </summary>
    public override void Dispose()
    {
        this.SendLog(StringResources.GetString(34487));

        try
        {
            // Every pass is flushed before Refresh, so queued geometry reaches the surface before
            // it is presented.
            foreach (VertexBatch renderOp in this._globalRenderOpArr)
            {
                renderOp.Flush();
            }

            // Refresh runs only when the surface reports ready.
            if (this._resourceContainers != null && this._resourceContainers.IsSurfaceReady())
            {
                this._resourceContainers.Refresh();
            }

            this._globalRenderOpArr.Clear();

            this._renderPrimitiveRenderOp = null;
            this._primitiveRenderOp = null;
            this._lineRenderOp = null;
            this._spriteRenderOp = null;
            this._ellipsePrimitiveRenderOp = null;
            this._heatmapPixelsVerticalRenderOp = null;

            base.Dispose();
        }
        catch (Exception e)
        {
            if (this._resourceContainers != null)
            {
                this._resourceContainers.HandleException(e);
            }
        }

        this.SendLog(StringResources.GetString(34488));
    }

    private void BeginStateChange(VertexBatch renderOp, IPen2D pen)
    {
        // While the caching flag is set this returns at once, so nothing is flushed between passes
        // and all queued primitives stay batched until caching is switched off or the context is
        // disposed.
        bool drawPrimitivesImmediately = this._drawPrimitivesAsSingleDrawCall;

        if (drawPrimitivesImmediately)
        {
            return;
        }

        // A flush happens only when the pass or the pen changes. Consecutive calls with the same
        // pass and pen share one batch.
        if (this._lastDrawnItem != null && (renderOp != this._lastDrawnItem || pen != this._lastDrawingPen))
        {
            this._lastDrawnItem.Flush();
            this._lastDrawnItem.MapVertexBuffer();
        }

        this._lastDrawnItem = renderOp;
        this._lastDrawingPen = pen;
    }

    private void BeginStateChange(VertexBatch renderOp)
    {
        bool drawPrimitivesImmediately = this._drawPrimitivesAsSingleDrawCall;

        if (drawPrimitivesImmediately)
        {
            return;
        }

        // Same rule as the overload above, except the pen is ignored. Pen-independent passes only
        // flush when the pass changes.
        if (this._lastDrawnItem != null && renderOp != this._lastDrawnItem)
        {
            this._lastDrawnItem.Flush();
            this._lastDrawnItem.MapVertexBuffer();
        }

        this._lastDrawnItem = renderOp;
    }

    public void RenderGammaSeriesFilledTriangles(List<Point> points, List<Point> gammaPoints, List<uint> colors)
    {
        BeginStateChange(this._lineRenderOp);
        this._lineRenderOp.AddLineSegments(points, gammaPoints, colors);
    }

    public void RenderColorTriangles(List<Point> points, List<double> heights, List<uint> colors)
    {
        BeginStateChange(this._lineRenderOp);
        this._lineRenderOp.AddJoinedLines(points, heights, colors);
    }

    public override bool IsCompatibleType<T>(T obj)
    {
        // These are the concrete types this context creates and can consume directly.
        if (obj as DirectXTexture != null || obj is StrokePen)
        {
            return true;
        }

        return obj is ColorBrush;
    }

    public override ITexture2D CreateTexture(int width, int height, TextureFormats textureFormat = TextureFormats.Format_R32F)
    {
        return new DirectXTexture(this, this._resourceContainers.Device, width, height, textureFormat);
    }

    public ITexture2D CreateTextureWithData(int width, int height, double[] texData, double[] heights, TextureFormats textureFormat = TextureFormats.Format_R32F)
    {
        return new DirectXTexture(this, this._resourceContainers.Device, width, height, textureFormat);
    }

    public override void DrawTexture(ITexture2D texture, Rect viewportRect, TextureFiltering filtering = TextureFiltering.Nearest, bool isUniform = false)
    {
        BeginStateChange(this._primitiveRenderOp);
        this._primitiveRenderOp.AddTextureRect(texture, viewportRect, filtering == TextureFiltering.Linear);
    }

    public override void DrawHeightTextureContours(ITexture2D texture, ITexture2D heightsTexture, Rect viewportRect, Color color, float thickness, float interval, float offset, float zmin, float zmax)
    {
        var converted = StrokePen.PackArgb(color);
        BeginStateChange(this._primitiveRenderOp);
        this._primitiveRenderOp.AddImageQuad(texture, heightsTexture, viewportRect, converted, 0, thickness, interval, offset, zmin, zmax);
    }

    public void DrawColoredSprites(ISprite2D sprite, ColoredVertex[] vertices, int startIndex, int count)
    {
        // An empty range queues nothing and leaves the last drawn pass unchanged.
        if (count == 0)
        {
            return;
        }

        // The state change flushes any pending pass first. Recording the
        // pass as last drawn means the next state change to a different pass flushes these
        // sprites.
        this.BeginStateChange(this._coloredSpriteRenderOp);
        this._coloredSpriteRenderOp.AddSpriteBatches(sprite, vertices, startIndex, count);
        this._lastDrawnItem = this._coloredSpriteRenderOp;
    }

    public void DrawLineStrip(IPen2D pen, ColoredVertex[] vertices, int startIndex, int count)
    {
        if (count == 0)
        {
            return;
        }

        // As with colored sprites, the state change flushes any pending pass first, and the next
        // differing state change flushes this strip.
        this.BeginStateChange(this._renderPrimitiveRenderOp);
        this._renderPrimitiveRenderOp.AppendStrokeVertices((StrokePen)pen, vertices, startIndex, count);
        this._lastDrawnItem = this._renderPrimitiveRenderOp;
    }

    public override IExtremeRenderContext2D AsExtremeRenderContext()
    {
        return this;
    }

    internal class LineDrawingContext : IPathDrawingContext, IDisposable
    {
        protected readonly Size viewportSize;
        protected readonly DirectXRenderContext2D owner;
        protected readonly StrokeRenderPass lineBatch;
        protected StrokePen pen;
        protected int colorCode;
        protected double startX;
        protected double startY;
        protected bool useThickStroke;
        protected int vertexCount;
        protected int batchStartIndex;

        public LineDrawingContext(StrokePen pen, DirectXRenderContext2D context, double startX, double startY)
        {
            this.owner = context;
            this.viewportSize = this.owner.ViewportSize;
            this.lineBatch = this.owner._renderPrimitiveRenderOp;
            this.startX = startX;
            this.startY = startY;
            this.owner.BeginStateChange(this.owner._renderPrimitiveRenderOp);
            this.Begin(pen, startX, startY);
        }

        public virtual IPathDrawingContext Begin(IPathColor pen, double x, double y)
        {
            this.pen = (StrokePen)pen;
            // Strokes thicker than 1 pixel without dashes use a topology with adjacency. That
            // topology needs the first vertex duplicated here and the last one duplicated in End.
            this.useThickStroke = this.pen.StrokeThickness > 1.0f && this.pen.HasDashes == false;
            this.colorCode = this.pen.ColorCode;
            // The start index records where this strip begins inside the shared buffer, so the
            // draw call covers only this strip's vertices.
            this.batchStartIndex = this.lineBatch.WriteIndex;
            this.lineBatch.WriteMixed((float)x, (float)y, this.colorCode, 0f);
            this.vertexCount = 1;
            this.startY = y;
            this.startX = x;

            if (this.useThickStroke)
            {
                this.lineBatch.WriteMixed((float)x, (float)y, this.colorCode, 0f);
                this.vertexCount = 2;
            }

            return this;
        }

        protected virtual void LineTo(double x, double y)
        {
            this.vertexCount++;
            this.lineBatch.WriteMixed((float)x, (float)y, this.colorCode, 0f);
            this.startY = y;
            this.startX = x;

            // Four vertices are kept in reserve so End can write its duplicate end vertex and the
            // restarted strip can write its one or two start vertices without overrunning the
            // buffer.
            if (this.lineBatch.WriteIndex >= this.lineBatch.Capacity - 4)
            {
                // When the buffer is nearly full, the current strip is closed, flushed and
                // remapped, and a new strip starts at the last point so the line stays continuous.
                this.End();
                this.lineBatch.Flush();
                this.lineBatch.MapVertexBuffer();
                this.Begin(this.pen, x, y);
            }
        }

        public void End()
        {
            ShaderSlot shaderType;
            SharpDX.Direct3D.PrimitiveTopology topology;

            if (this.useThickStroke)
            {
                // The final point is written again to give the last segment its adjacency vertex.
                this.vertexCount++;
                this.lineBatch.WriteMixed((float)this.startX, (float)this.startY, this.colorCode, 0f);
                shaderType = this.pen.Antialiased ? ShaderSlot.Slot1 : ShaderSlot.Slot3;
                topology = SharpDX.Direct3D.PrimitiveTopology.LineStripWithAdjacency;
            }
            else
            {
                shaderType = this.pen.Antialiased ? ShaderSlot.Slot0 : ShaderSlot.Slot2;
                topology = SharpDX.Direct3D.PrimitiveTopology.LineStrip;
            }

            // Thin, solid, non-antialiased pens override the slot chosen above with a dedicated
            // shader.
            if (this.pen.Antialiased == false && this.pen.StrokeThickness <= 1.0f && this.pen.HasDashes == false)
            {
                shaderType = ShaderSlot.Slot17;
            }

            // Antialiased pens reserve 1 pixel for the soft edge. Scalar0 is half the remaining
            // width. For example, thickness 3 antialiased gives (3 - 1) * 0.5 = 1, and
            // non-antialiased gives 1.5.
            float offset = this.pen.Antialiased ? 1.0f : 0.0f;
            SharpDX.Direct3D11.ShaderResourceView texture = this.pen.GetTexture();
            SeriesRenderParams renderParams = default(SeriesRenderParams);
            renderParams.Scalar0 = (this.pen.StrokeThickness - offset) * 0.5f;
            renderParams.Ambient = new SharpDX.Vector4(1f, 1f, 1f, 1f);
            renderParams.Scalar1 = offset;
            // The viewport size is passed so the shader can convert pixel coordinates itself.
            renderParams.ViewportHeight = (float)this.viewportSize.Height;
            renderParams.ViewportWidth = (float)this.viewportSize.Width;
            this.lineBatch.Items.Add(new DrawCall
            {
                technique = shaderType,
                vertexOffset = this.batchStartIndex,
                vertexCount = this.vertexCount,
                topology = topology,
                constants = renderParams,
                FillTexture = texture
            });
        }

        IPathDrawingContext IPathDrawingContext.MoveTo(double x, double y)
        {
            // MoveTo appends a connected vertex, the same as a line-to. This context never lifts
            // the pen.
            this.LineTo(x, y);
            this.startX = x;
            this.startY = y;
            return this;
        }

        void IDisposable.Dispose()
        {
            // Disposing the context is what submits the strip. A strip that is never disposed or
            // ended is never drawn.
            this.End();
        }
    }

    internal class VariableWidthLineDrawingContext : LineDrawingContext
    {
        private float dashPosition;

        public VariableWidthLineDrawingContext(StrokePen pen, DirectXRenderContext2D context, double startX, double startY) : base(pen, context, startX, startY)
        {
        }

        public override IPathDrawingContext Begin(IPathColor pen, double x, double y)
        {
            // The dash phase restarts on every Begin, including the restart after a buffer flush,
            // so the pattern begins again from zero at that point.
            this.dashPosition = 0f;
            this.pen = (StrokePen)pen;
            // This strip never writes adjacency vertices. Begin writes one start vertex and End is
            // inherited.
            this.useThickStroke = this.pen.StrokeThickness >= 1.0f && this.pen.HasDashes == false;
            this.colorCode = this.pen.ColorCode;
            this.batchStartIndex = this.lineBatch.WriteIndex;
            this.lineBatch.WriteMixed((float)x, (float)y, this.colorCode, 0f);
            this.vertexCount = 1;
            this.startY = y;
            this.startX = x;
            return this;
        }

        protected override void LineTo(double x, double y)
        {
            this.vertexCount++;

            double deltaX = x - this.startX;
            double deltaY = y - this.startY;
            float length = (float)Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
            // The dash position is measured in dash-pattern lengths along the path. For example, a
            // 10 pixel segment with a dash length of 5 adds 2.
            this.dashPosition += length / this.pen.GetDashLength();

            this.lineBatch.WriteMixed((float)x, (float)y, this.colorCode, this.dashPosition);
            this.startY = y;
            this.startX = x;

            // The flush triggers only when the write index lands exactly on Capacity - 1, so one
            // slot remains for the duplicate End may write.
            if (this.lineBatch.WriteIndex != this.lineBatch.Capacity - 1)
            {
                return;
            }

            this.End();
            this.lineBatch.Flush();
            this.lineBatch.MapVertexBuffer();
            this.Begin(this.pen, x, y);
        }
    }

    internal sealed class PolygonDrawingContext : IPathDrawingContext, IDisposable
    {
        private readonly DirectXRenderContext2D _context;
        private IBrush2D _fillBrush;
        private List<Point> _points;
        private double _gradientRotationAngle;

        public PolygonDrawingContext(IBrush2D brush, DirectXRenderContext2D context, double startX, double startY)
        {
            this._context = context;
            this.Begin(brush, startX, startY);
        }

        public double GradientRotationAngle
        {
            get
            {
                return _gradientRotationAngle;
            }
            set
            {
                _gradientRotationAngle = value;
            }
        }

        public IPathDrawingContext Begin(IPathColor color, double x, double y)
        {
            this._fillBrush = (IBrush2D)color;
            // Points are only collected here. The whole polygon goes to the pass in one call at
            // End.
            _points = new List<Point>();
            _points.Add(new Point(x, y));
            return this;
        }

        public IPathDrawingContext MoveTo(double x, double y)
        {
            _points.Add(new Point(x, y));
            return this;
        }

        public void End()
        {
            // The state change happens at End, not at creation, so other drawing done while points
            // are being added does not split this polygon.
            this._context.BeginStateChange(this._context._primitiveRenderOp);
            this._context._primitiveRenderOp.AddBrushPolyline(this._fillBrush, this._points, this._gradientRotationAngle);
        }

        void IDisposable.Dispose()
        {
            this.End();
        }
    }

    internal sealed class SpriteBatchDrawingContext : IPathDrawingContext, IDisposable
    {
        private readonly GeometryRenderer _operation;
        private readonly DirectXRenderContext2D _context;
        private readonly int _lastVertexIndex;
        private BitmapSprite _sprite;
        private int _vertexBaseOffset;
        private int _points;
        private double _width;
        private double _height;

        public SpriteBatchDrawingContext(BitmapSprite sprite, DirectXRenderContext2D context, double centerX, double centerY, double? width, double? height)
        {
            this._context = context;
            this._operation = this._context._spriteRenderOp;
            // The state change runs before Begin records the write index, so the base offset
            // refers to the buffer after any pending flush.
            this._context.BeginStateChange(this._operation);
            this._lastVertexIndex = this._operation.Capacity - 1;
            this._sprite = sprite;
            // A missing width or height falls back to the sprite's own size.
            this._width = width.HasValue ? width.GetValueOrDefault() : _sprite.Width;
            this._height = height.HasValue ? height.GetValueOrDefault() : _sprite.Height;

            this.Begin(sprite, centerX, centerY);
        }

        public IPathDrawingContext Begin(IPathColor color, double x, double y)
        {
            _vertexBaseOffset = _operation.WriteIndex;
            // Each sprite is a single point vertex. The shader expands it into a quad of the given
            // width and height.
            _operation.WriteDoublePair(x, y);
            _points = 1;
            return this;
        }

        public IPathDrawingContext MoveTo(double x, double y)
        {
            _points++;
            _operation.WriteDoublePair(x, y);

            // When the write index reaches the last slot, the batch is drawn and restarted at the
            // current point.
            if (_operation.WriteIndex == _lastVertexIndex)
            {
                this.End();
                _operation.Flush();
                _operation.MapVertexBuffer();
                this.Begin(_sprite, x, y);
            }

            return this;
        }

        public void End()
        {
            SharpDX.Direct3D11.ShaderResourceView shaderResourceView = _sprite.GetShaderResourceView();
            SharpDX.Direct3D11.Texture2D texture = _sprite.GetTexture();

            SharpDX.Vector4 textureSize = default(SharpDX.Vector4);
            textureSize.X = texture.Description.Width;
            textureSize.Y = texture.Description.Height;

            SeriesRenderParams renderParams = default(SeriesRenderParams);
            renderParams.ViewportHeight = (float)_context.ViewportSize.Height;
            renderParams.ViewportWidth = (float)_context.ViewportSize.Width;
            renderParams.Width = (float)_width;
            renderParams.Height = (float)_height;
            // The texture's pixel size goes in the TextureSize field of the parameters, with X as
            // width and Y as height.
            renderParams.TextureSize = textureSize;

            _operation.Items.Add(new DrawCall
            {
                technique = ShaderSlot.Slot6,
                vertexOffset = _vertexBaseOffset,
                vertexCount = _points,
                topology = SharpDX.Direct3D.PrimitiveTopology.PointList,
                constants = renderParams,
                FillTexture = shaderResourceView
            });
            // End flushes right away, so each sprite batch becomes its own draw. The buffer is
            // remapped so the pass can take more vertices.
            _operation.Flush();
            _operation.MapVertexBuffer();
        }

        void IDisposable.Dispose()
        {
            this.End();
        }
    }
}
