/*
 * Implements the 2D render context over shared Direct3D 11 drawing effects from
 * Direct3DLineSurfaceEffects.Default. The constructor registers the target surface's views, clear
 * colour and viewport, then picks up those effects. Each drawing call first passes its effect to
 * SetPrimitiveType, which commits and resets the previously used effect when drawing switches
 * effect, unless primitive caching is enabled. The nested path contexts (polylines, dashed lines,
 * polygons and sprite batches) push vertices straight into an effect and queue operations on End.
 * Dispose commits every effect.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using SciChart.Data;
using SciChart.Drawing.Common;

using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Mathematics.Interop;

using Color = System.Windows.Media.Color;
using Device = SharpDX.Direct3D11.Device;
using Point = System.Windows.Point;
using PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology;
using ShaderResourceView = SharpDX.Direct3D11.ShaderResourceView;
using Size = System.Windows.Size;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    internal class LineDrawingContext : RenderContextBase, IDirectXRenderContext
    {
        /// <summary>
        /// Viewport size fixed at construction from the target surface; every effect gets this
        /// size.
        /// </summary>
        private readonly Size _viewportSize;
        private readonly PerspectiveDirect3DSurfaceFixed _direct3D11Image;
        private readonly long _pixels;

        private LinePointsDrawingEffect _linePointsEffect;
        private DirectDrawingEffect _directDrawingEffect;
        private UberEffect _uberEffect;
        private SpriteBatchDrawingEffect _spriteBatchEffect;
        private SpriteDrawingEffect _spriteDrawingEffect;
        private DirectPixelDrawingEffect _directPixelDrawingEffect;
        private EllipsesDrawingEffect _ellipsesDrawingEffect;

        private readonly RenderOperationLayers _layers = new RenderOperationLayers();

        /// <summary>
        /// The effect and pen of the last drawing call; a call with a different effect or pen
        /// flushes this one first.
        /// </summary>
        private DrawingEffectBase _lastEffect;
        private IPen2D _lastPen;
        /// <summary>
        /// While true, SetPrimitiveType neither flushes nor tracks effects, so pending geometry
        /// accumulates across effect switches.
        /// </summary>
        private bool _cachingEnabled = false;

        private readonly List<DrawingEffectBase> _effects = new List<DrawingEffectBase>();

        public LineDrawingContext(PerspectiveDirect3DSurfaceFixed direct3D11Image, long pixels, Dictionary<FontCacheKey, ISprite2D> fontTextureCache)
            : base(fontTextureCache)
        {
            _pixels = pixels;

            _direct3D11Image = direct3D11Image;

            // Checked after the assignment but before any member of the surface is read.
            Guard.IsNotNull(_direct3D11Image, "The _direct3D11Image instance is null, please check if you are not using a Disposed SciChartSurface");

            _viewportSize = new Size(_direct3D11Image.TargetWidth, _direct3D11Image.TargetHeight);

            // Setup DX context
            Direct3DLineSurfaceEffects.Default.RegisterContext(_direct3D11Image.ColorTargetView);
            Direct3DLineSurfaceEffects.Default.RegisterContext(_direct3D11Image.DepthStencilView);
            Direct3DLineSurfaceEffects.Default.RegisterContext(_direct3D11Image.ClearColor);
            Direct3DLineSurfaceEffects.Default.RegisterContext(0, 0, _direct3D11Image.TargetWidth, _direct3D11Image.TargetHeight);

            // Then get effects AFTER RegisterContext calls
            _linePointsEffect = Direct3DLineSurfaceEffects.Default.LinePointsEffect;
            _uberEffect = Direct3DLineSurfaceEffects.Default.UberEffect;
            _spriteBatchEffect = Direct3DLineSurfaceEffects.Default.SpriteBatchEffect;
            _spriteDrawingEffect = Direct3DLineSurfaceEffects.Default.SpriteDrawingEffect;
            _ellipsesDrawingEffect = Direct3DLineSurfaceEffects.Default.EllipsesDrawingEffect;
            _directPixelDrawingEffect = Direct3DLineSurfaceEffects.Default.DirectPixelDrawingEffect;
            _directDrawingEffect = Direct3DLineSurfaceEffects.Default.DirectDrawingEffect;

            // The list order decides the order in which Dispose commits the effects.
            _effects.Clear();
            _effects.Add(_spriteBatchEffect);
            _effects.Add(_spriteDrawingEffect);
            _effects.Add(_uberEffect);
            _effects.Add(_directDrawingEffect);
            _effects.Add(_linePointsEffect);
            _effects.Add(_ellipsesDrawingEffect);
            _effects.Add(_directPixelDrawingEffect);

            // Viewport size!
            foreach (var effect in _effects)
            {
                // Each effect starts the frame with this context's viewport and an empty batch.
                effect.ViewportSize = ViewportSize;
                effect.Reset();
            }
        }

        private void PushCallInformation(string format, params object[] args)
        {
        }

        public override RenderOperationLayers Layers => _layers;

        public override Size ViewportSize => _viewportSize;

        public override void Clear()
        {
            Direct3DLineSurfaceEffects.Default.RegisterContext(new Color4(0, 0, 0, 0));
        }

        /// <summary>
        /// Always a DisposableBrush2D with true as its third argument; the alphaBlend argument is
        /// not passed on.
        /// </summary>
        public override IBrush2D CreateBrush(Color color, double opacity = 1.0, bool? alphaBlend = null)
        {
            return new DisposableBrush2D(color, opacity, true);
        }

        /// <summary>
        /// A null brush becomes a brush of Color.FromArgb(0, 0, 0, 0), which is fully transparent.
        /// A solid brush becomes a colour brush. Any other brush is cloned so scaling its Opacity
        /// does not alter the caller's brush, then wrapped as a TextureBrush.
        /// </summary>
        public override IBrush2D CreateBrush(System.Windows.Media.Brush brush, double opacity, TextureMappingMode mappingMode)
        {
            if (brush == null)
            {
                return CreateBrush(Color.FromArgb(0, 0, 0, 0));
            }
            if (brush is SolidColorBrush)
            {
                var solidBrush = brush as SolidColorBrush;
                return CreateBrush(solidBrush.Color, opacity);
            }
            else
            {
                var clonedBrush = brush.Clone();
                clonedBrush.Opacity *= opacity;
                return new TextureBrush(this, clonedBrush, _direct3D11Image, mappingMode);
            }
        }

        /// <summary>
        /// The corners are clipped first, and the clipped points are what reach the uber effect.
        /// </summary>
        public override void FillRectangle(IBrush2D brush, Point pt1, Point pt2, double gradientRotationAngle = 0.0)
        {
            ClipRectangle(ref pt1, ref pt2);

            SetPrimitiveType(_uberEffect);
            _uberEffect.AddLineStrip(brush, pt1, pt2, gradientRotationAngle);
        }

        public override void FillArea(IBrush2D brush, IEnumerable<Tuple<Point, Point>> lines, bool isVerticalChart = false, double gradientRotationAngle = 0.0)
        {
            SetPrimitiveType(_uberEffect);
            _uberEffect.AddFillStrip(brush, lines, gradientRotationAngle, isVerticalChart);
        }

        public override IPen2D CreatePen(Color color, bool antiAliasing, float strokeThickness, double opacity = 1, double[] strokeDashArray = null, PenLineCap strokeEndLineCap = PenLineCap.Round)
        {
            return new Pen(color, antiAliasing, strokeThickness, opacity, strokeDashArray);
        }

        /// <summary>
        /// Switching caching on flushes the last effect once, because SetPrimitiveType will stop
        /// flushing on effect changes from then on.
        /// </summary>
        public override void SetPrimitivesCachingEnabled(bool bEnabled)
        {
            if (bEnabled == _cachingEnabled)
            {
                return;
            }

            _cachingEnabled = bEnabled;
            if (_lastEffect != null && _cachingEnabled)
            {
                _lastEffect.Commit();

                // If switching a Caching behavior, then clear all buffers regardless
                _lastEffect.Reset();
            }
        }

        /// <summary>
        /// Only xLeft is used as the column's x; xRight is not passed on.
        /// </summary>
        public override void DrawPixelsVertically(int xLeft, int xRight, int yStartBottom, int yEndTop, IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
        {
            SetPrimitiveType(_directPixelDrawingEffect);
            _directPixelDrawingEffect.AddPixels(xLeft, yStartBottom, yEndTop, pixelColorsArgb, opacity, yAxisIsFlipped);
        }

        public override void DrawPixelsVertically(int xLeft, int xRight, int[] yCoordinates, IList<int> pixelColorsArgb, double opacity, bool isUniform, bool yAxisIsFlipped)
        {
            SetPrimitiveType(_directPixelDrawingEffect);
            _directPixelDrawingEffect.AddPixels(xLeft, yCoordinates, pixelColorsArgb, opacity, isUniform, yAxisIsFlipped);
        }

        public override ISprite2D CreateSprite(FrameworkElement fe)
        {
            return new Sprite(this, fe, _direct3D11Image, _pixels);
        }

        public override ISprite2D CreateSprite(WriteableBitmap spriteContent)
        {
            return new BitmapSprite(this, spriteContent, _direct3D11Image, _pixels);
        }

        public override void DrawEllipse(IPen2D strokePen, IBrush2D fillBrush, Point center, double width, double height)
        {
            SetPrimitiveType(_ellipsesDrawingEffect, strokePen);

            _ellipsesDrawingEffect.AddEllipse(width, height, center, fillBrush, strokePen);
        }

        public override void DrawEllipses(IPen2D strokePen, IBrush2D fillBrush, IEnumerable<Point> centres, double width, double height)
        {
            SetPrimitiveType(_ellipsesDrawingEffect, strokePen);

            _ellipsesDrawingEffect.AddEllipse((float)width, (float)height, centres, fillBrush, strokePen);
        }

        /// <summary>
        /// Dashed pens get LineContext, which tracks arc length per vertex; others get
        /// PolyLineContext. The pen must be a Pen implementing IDashSplittingContext or the casts
        /// throw.
        /// </summary>
        public override IPathDrawingContext BeginLine(IPen2D pen, double startX, double startY)
        {
            if (((IDashSplittingContext)pen).HasDashes)
            {
                return new LineContext((Pen)pen, this, startX, startY);
            }
            else
            {
                return new PolyLineContext((Pen)pen, this, startX, startY);
            }
        }

        public override IPathDrawingContext BeginPolygon(IBrush2D brush, double startX, double startY, double gradientRotationAngle = 0.0)
        {
            var context = new PolygonContext(brush, this, startX, startY);
            context.GradientRotationAngle = gradientRotationAngle;
            return context;
        }

        public override IPathDrawingContext BeginSpriteBatch(ISprite2D sprite, double centerX, double centerY, double? width = null, double? height = null)
        {
            return new PolySpriteContext((DisposableImageSprite)sprite, this, centerX, centerY, width, height);
        }

        /// <summary>
        /// Casts the shared device to a Direct3D 9 device and forwards BeginScene, as EndScene
        /// below forwards EndScene.
        /// </summary>
        public void BeginScene()
        {
            ((SharpDX.Direct3D9.Device)Direct3DLineSurfaceEffects.Default.Device).BeginScene();
        }

        public void EndScene()
        {
            ((SharpDX.Direct3D9.Device)Direct3DLineSurfaceEffects.Default.Device).EndScene();
        }

        /// <summary>
        /// Commits every effect in list order, briefly locks and unlocks the surface, then drops
        /// the effect references. Any exception is handed to the surface's HandleRenderingException
        /// rather than rethrown.
        /// </summary>
        public override void Dispose()
        {
            PushCallInformation(">> Dispose()");

            try
            {
                foreach (var effect in _effects)
                {
                    effect.Commit();
                }

                if (_direct3D11Image != null)
                {
                    if (_direct3D11Image.TryLock())
                    {
                        _direct3D11Image.Unlock();
                    }
                }

                _effects.Clear();
                _linePointsEffect = null;
                _directDrawingEffect = null;
                _uberEffect = null;
                _spriteBatchEffect = null;
                _ellipsesDrawingEffect = null;
                _directPixelDrawingEffect = null;

                base.Dispose();
            }

            catch (Exception ex)
            {
                if (_direct3D11Image != null)
                {
                    _direct3D11Image.HandleRenderingException(ex);
                }
            }

            PushCallInformation("<< Dispose()");
        }

        /// <summary>
        /// Pen-aware variant used by ellipses: a new pen also flushes, because an ellipse batch
        /// merges only operations that share a pen.
        /// </summary>
        private void SetPrimitiveType(DrawingEffectBase effect, IPen2D pen)
        {
            if (!_cachingEnabled)
            {
                if (_lastEffect != null)
                {
                    // Flushes the previous effect only on an actual change, so repeated calls to
                    // one effect keep batching.
                    if (effect != _lastEffect || pen != _lastPen)
                    {
                        _lastEffect.Commit();
                        _lastEffect.Reset();
                    }
                }

                _lastEffect = effect;
                _lastPen = pen;
            }
        }

        private void SetPrimitiveType(DrawingEffectBase effect)
        {
            if (!_cachingEnabled)
            {
                if (_lastEffect != null)
                {
                    if (effect != _lastEffect)
                    {
                        _lastEffect.Commit();
                        _lastEffect.Reset();
                    }
                }

                _lastEffect = effect;
            }
        }

        public void RenderGammaSeriesFilledTriangles(List<Point> points, List<Point> gammaPoints, List<uint> colors)
        {
            SetPrimitiveType(_directDrawingEffect);
            _directDrawingEffect.AddColoredTriangles(points, gammaPoints, colors);
        }

        public void RenderColorTriangles(List<Point> points, List<double> heights, List<uint> colors)
        {
            SetPrimitiveType(_directDrawingEffect);
            _directDrawingEffect.AddColoredTriangles(points, heights, colors);
        }

        /// <summary>
        /// Only ImageTexture, Pen and DisposableBrush2D objects count as compatible with this
        /// context.
        /// </summary>
        public override bool IsCompatibleType<T>(T obj)
        {
            return obj is ImageTexture || obj is Pen || obj is DisposableBrush2D;
        }

        public override ITexture2D CreateTexture(int width, int height, TextureFormats textureFormat = TextureFormats.Normal)
        {
            return new ImageTexture(this, _direct3D11Image.D3D11Device, width, height, textureFormat);
        }

        /// <summary>
        /// Builds the same ImageTexture as CreateTexture above; heights and levels are not passed
        /// to it.
        /// </summary>
        public ITexture2D CreateTexture(int width, int height, double[] heights, double[] levels, TextureFormats textureFormat = TextureFormats.Normal)
        {
            return new ImageTexture(this, _direct3D11Image.D3D11Device, width, height, textureFormat);
        }

        public override void DrawTexture(ITexture2D texture, Rect viewportRect, TextureFiltering filtering = TextureFiltering.Nearest)
        {
            SetPrimitiveType(_uberEffect);
            _uberEffect.DrawTexture(texture, viewportRect, filtering == TextureFiltering.Bilinear);
        }

        /// <summary>
        /// The WPF colour is packed into an int colour code before it goes to the uber effect.
        /// </summary>
        public override void DrawHeightTextureContours(ITexture2D texture, ITexture2D heightsTexture, Rect viewportRect, System.Windows.Media.Color color, float thickness, float interval, float offset, float zmin, float zmax)
        {
            SetPrimitiveType(_uberEffect);
            var col = Pen.ToColorCode(color);

            _uberEffect.DrawHeatmapContours(texture, heightsTexture, viewportRect, col, 0, thickness, interval, offset, zmin, zmax);
        }

        public void DrawColoredSprites(ISprite2D sprite, ColoredVertex[] vertices, int startIndex, int count)
        {
            // An empty range returns before SetPrimitiveType, so it neither flushes the previous
            // effect nor changes the tracked effect.
            if (count == 0)
            {
                return;
            }

            // A batch from another effect that is still pending is committed first, and this
            // effect is recorded as current.
            SetPrimitiveType(_spriteDrawingEffect);
            _spriteDrawingEffect.AddSpritesFromColoredVertices(sprite, vertices, startIndex, count);
            // Set even when caching is on, so that switching caching on later commits this effect.
            _lastEffect = _spriteDrawingEffect;
        }

        public void DrawLineStrip(IPen2D pen, ColoredVertex[] vertices, int startIndex, int count)
        {
            if (count == 0)
            {
                return;
            }

            SetPrimitiveType(_linePointsEffect);
            _linePointsEffect.Add((Pen)pen, vertices, startIndex, count);
            // As in DrawColoredSprites, recording the effect regardless of caching lets a later
            // caching change commit these lines.
            _lastEffect = _linePointsEffect;
        }

        public override IExtremeRenderContext2D AsExtremeRenderContext()
        {
            // Current class derrive from IDirectXContext, which implements this interface
            return this;
        }

        #region PolyLineContext

        /// <summary>
        /// Streams a solid polyline into the line-points effect. Begin opens a strip, each MoveTo
        /// appends a vertex, and End or Dispose queues one operation covering the strip. A strip
        /// nearing buffer capacity is ended, committed and restarted from its last point.
        /// </summary>
        internal class PolyLineContext : IPathDrawingContext
        {
            protected readonly Size _viewportSize;

            protected readonly LineDrawingContext _rc;
            protected readonly LinePointsDrawingEffect _linesEffect;

            protected Pen _pen;
            protected int _colorCode;
            protected double _lastX;
            protected double _lastY;

            /// <summary>
            /// True for undashed pens thicker than 1; such strips are drawn with adjacency and get
            /// a repeated first and last vertex.
            /// </summary>
            protected bool _drawMidVertex;
            /// <summary>
            /// Number of vertices in the current strip, which becomes the operation's Count in End.
            /// </summary>
            protected int _pyramidVertices;
            /// <summary>
            /// Vertex index where the current strip starts in the effect's buffer.
            /// </summary>
            protected int _startIndex;

            public PolyLineContext(Pen pen, LineDrawingContext dc, double x, double y)
            {
                _rc = dc;
                _viewportSize = _rc.ViewportSize;
                _linesEffect = _rc._linePointsEffect;

                _lastX = x;
                _lastY = y;

                // The effect switch happens before Begin pushes the first vertex, so older
                // geometry from another effect is flushed first.
                _rc.SetPrimitiveType(_rc._linePointsEffect);

                var endcap = Begin(pen, x, y);
            }

            /// <summary>
            /// Virtual and called from the constructor, so LineContext's override runs when a
            /// LineContext is built.
            /// </summary>
            public virtual IPathDrawingContext Begin(IPathColor pen, double x, double y)
            {
                _pen = (Pen)pen;
                _drawMidVertex = _pen.StrokeThickness > 1 && !_pen.HasDashes;

                _colorCode = _pen.ColorCode;
                // The strip starts at the effect's current vertex count, after any strips still
                // pending in the same batch.
                _startIndex = _linesEffect.NumVertices;
                _linesEffect.PushVertex((float)x, (float)y, _colorCode);
                _pyramidVertices = 1;
                _lastY = y;
                _lastX = x;

                // always render 4 points for a mid-sized rect (this keeps line join shape good when mid-sized lines are used)
                if (_drawMidVertex)
                {
                    _linesEffect.PushVertex((float)x, (float)y, _colorCode);
                    _pyramidVertices = 2;
                }

                return this;
            }

            /// <summary>
            /// The four spare slots leave room for End's extra vertex before the commit. After the
            /// restart the new strip begins at the same point, so the line stays continuous across
            /// batches.
            /// </summary>
            protected virtual void LineToInternal(double toX, double toY)
            {
                _pyramidVertices++;
                _linesEffect.PushVertex((float)toX, (float)toY, _colorCode);
                _lastY = toY;
                _lastX = toX;

                if (_linesEffect.NumVertices >= _linesEffect.VertexCapacity - 4)
                {
                    End();
                    _linesEffect.Commit();
                    _linesEffect.Reset();
                    Begin(_pen, toX, toY);
                }
            }

            /// <summary>
            /// Ends an unbroken <see cref="PolyLineContext" /> set of drawing operations. 
            /// </summary>
            public void End()
            {
                // Thick undashed lines use a line strip with adjacency: the repeated first and
                // last vertices act as the neighbours of the end segments.
                PixelShaderEffectType psEffectType;
                PrimitiveTopology topology;
                if (_drawMidVertex)
                {
                    _pyramidVertices++;
                    _linesEffect.PushVertex((float)_lastX, (float)_lastY, _colorCode);
                    psEffectType = _pen.Antialiased ? PixelShaderEffectType.AntialiasedThickLines : PixelShaderEffectType.NonAntialiasedThickLines;
                    topology = PrimitiveTopology.LineStripWithAdjacency;
                }
                else
                {
                    psEffectType = _pen.Antialiased ? PixelShaderEffectType.AntialiasedLines : PixelShaderEffectType.NonAntialiasedLines;
                    topology = PrimitiveTopology.LineStrip;
                }

                // Non-antialiased, undashed pens of thickness 1 or less override the choice above
                // with the Ortho effect.
                if ((!_pen.Antialiased) && (_pen.StrokeThickness <= 1) && !_pen.HasDashes) psEffectType = PixelShaderEffectType.Ortho;
                // Antialiased pens reserve one pixel for the soft edge: thickness 3 gives
                // ThicknessByTwo (3 - 1) / 2 = 1 and AntialiasingConstant 1.
                var distToCenter = _pen.Antialiased ? 1.0f : 0;
                var resourceView = _pen.GetImageShaderResourceView();

                var psConstants = new PsConstants()
                {
                    ThicknessByTwo = (_pen.StrokeThickness - distToCenter) / 2.0f,
                    FillColor = new Vector4(1f, 1f, 1f, 1f),
                    AntialiasingConstant = distToCenter,
                    ScreenHeight = (float)_viewportSize.Height,
                    ScreenWidth = (float)_viewportSize.Width,
                };

                // The operation is only queued; the vertices are drawn when the effect is
                // committed on an effect switch, at capacity, or in Dispose.
                _linesEffect.PendingOperations.Add(new UberOperation()
                {
                    PsEffectType = psEffectType,
                    StartIndex = _startIndex,
                    Count = _pyramidVertices,
                    Topology = topology,
                    PsConstants = psConstants,
                    ShaderResourceView = resourceView
                });
            }

            /// <summary>
            /// MoveTo adds a connected vertex through LineToInternal, extending the current strip
            /// rather than starting a gap.
            /// </summary>
            IPathDrawingContext IPathDrawingContext.MoveTo(double x, double y)
            {
                LineToInternal(x, y);

                _lastX = x;
                _lastY = y;

                return this;
            }

            /// <summary>
            /// Disposing ends the strip, so a using block queues the operation automatically.
            /// </summary>
            void IDisposable.Dispose()
            {
                End();
            }
        }

        #endregion

        #region LineContext

        /// <summary>
        /// Variant used for dashed pens. Each vertex carries the distance travelled along the line
        /// in units of half the pen thickness, so the dash pattern can follow the path.
        /// </summary>
        internal class LineContext : PolyLineContext
        {
            /// <summary>
            /// Accumulated path length since Begin, in half-thickness units.
            /// </summary>
            private float _arcLength;

            public LineContext(Pen pen, LineDrawingContext dc, double x, double y)
                : base(pen, dc, x, y)
            {
            }

            /// <summary>
            /// Unlike the base Begin, this never repeats the first vertex, and it resets the arc
            /// length to 0.
            /// </summary>
            public override IPathDrawingContext Begin(IPathColor pen, double x, double y)
            {
                _arcLength = 0;

                _pen = (Pen)pen;
                _drawMidVertex = _pen.StrokeThickness >= 1 && !_pen.HasDashes;

                _colorCode = _pen.ColorCode;
                _startIndex = _linesEffect.NumVertices;
                _linesEffect.PushVertex((float)x, (float)y, _colorCode);
                _pyramidVertices = 1;
                _lastY = y;
                _lastX = x;

                return this;
            }

            protected override void LineToInternal(double toX, double toY)
            {
                _pyramidVertices++;
                var dx = toX - _lastX;
                var dy = toY - _lastY;
                // Euclidean length of the new segment: a step of (3, 4) gives 5.
                var ds = (float)Math.Sqrt(dx * dx + dy * dy);

                // Scaled by half the thickness, so with a 2-pixel pen that segment adds 5 / 1 = 5.
                _arcLength += ds / _pen.GetThicknessByTwo();

                _linesEffect.PushVertex((float)toX, (float)toY, _colorCode, _arcLength);
                _lastY = toY;
                _lastX = toX;

                // The restart fires once the count reaches or passes capacity minus one.
                if (_linesEffect.NumVertices >= _linesEffect.VertexCapacity - 1)
                {
                    // After a restart Begin sets the arc length back to 0, so the dash pattern
                    // starts afresh at the split point.
                    End();
                    _linesEffect.Commit();
                    _linesEffect.Reset();
                    Begin(_pen, toX, toY);
                }
            }
        }
        #endregion

        #region PolygonContext

        /// <summary>
        /// Collects polygon points in memory and hands them to the uber effect as one strip on End.
        /// The effect switch is deferred to End, so building the polygon does not flush other
        /// drawing.
        /// </summary>
        internal sealed class PolygonContext : IPathDrawingContext, IDisposable
        {
            private readonly LineDrawingContext _rc;

            // drawing stuff
            private IBrush2D _brush;
            private List<Point> _points;

            public PolygonContext(IBrush2D brush, LineDrawingContext dc, double x, double y)
            {
                _rc = dc;

                IPathDrawingContext endcap = Begin(brush, x, y);
            }

            public double GradientRotationAngle { get; set; }


            /// <summary>
            /// Starting again discards any points collected so far and begins a new list at (x, y).
            /// </summary>
            public IPathDrawingContext Begin(IPathColor color, double x, double y)
            {
                _brush = (IBrush2D)color;
                _points = new List<Point> { new Point(x, y) };
                return this;
            }

            public IPathDrawingContext MoveTo(double x, double y)
            {


                _points.Add(new Point(x, y));


                return this;
            }

            /// <summary>
            /// Each End call adds the full point list again, so End is meant to run once per
            /// polygon.
            /// </summary>
            public void End()
            {
                _rc.SetPrimitiveType(_rc._uberEffect);
                _rc._uberEffect.AddPolyStrip(_brush, _points, GradientRotationAngle);
            }
            void IDisposable.Dispose()
            {
                End();
            }
        }
        #endregion

        #region PolySpriteContext

        /// <summary>
        /// Streams sprite centres into the sprite-batch effect as a point list. End queues one
        /// Sprite operation and commits at once.
        /// </summary>
        internal sealed class PolySpriteContext : IPathDrawingContext, IDisposable
        {
            private readonly SpriteBatchDrawingEffect _spriteDrawingEffect;
            private readonly LineDrawingContext _rc;
            /// <summary>
            /// Vertex count at which MoveTo ends and restarts the batch: one below the effect's
            /// capacity.
            /// </summary>
            private readonly int _startEndCount;

            private DisposableImageSprite _sprite;
            private int _startIndex;
            private int _vertexCount;

            private double _spriteWidth;
            private double _spriteHeight;

            public PolySpriteContext(DisposableImageSprite sprite, LineDrawingContext dc, double cx, double cy, double? width, double? height)
            {
                _rc = dc;
                _spriteDrawingEffect = _rc._spriteBatchEffect;
                _rc.SetPrimitiveType(_spriteDrawingEffect);
                // MoveTo compares NumVertices for exact equality with this value.
                _startEndCount = _spriteDrawingEffect.VertexCapacity - 1;

                _sprite = sprite;

                // Explicit width and height override the sprite's own size for drawing; the
                // texture size is still sent as SpriteDimensions.
                _spriteWidth = width ?? _sprite.Width;
                _spriteHeight = height ?? _sprite.Height;

                var endcap = Begin(sprite, cx, cy);
            }

            public IPathDrawingContext Begin(IPathColor color, double x, double y)
            {
                _startIndex = _spriteDrawingEffect.NumVertices;
                _spriteDrawingEffect.PushVertex(x, y);
                _vertexCount = 1;

                return this;
            }

            public IPathDrawingContext MoveTo(double x, double y)
            {
                _vertexCount++;
                _spriteDrawingEffect.PushVertex(x, y);

                // On reaching the limit the batch is ended and committed. Begin then pushes the
                // current point again, so that point is drawn in both batches.
                if (_spriteDrawingEffect.NumVertices == _startEndCount)
                {
                    End();
                    _spriteDrawingEffect.Commit();
                    _spriteDrawingEffect.Reset();
                    Begin(_sprite, x, y);
                }
                return this;
            }

            public void End()
            {
                var resourceView = _sprite.GetImageShaderResourceView();
                var texture = _sprite.GetTexture();

                // The real texture width and height go into SpriteDimensions, separately from the
                // requested drawing size.
                var texDesc = texture.Description;
                var spriteDimensions = new Vector4();
                spriteDimensions.X = texDesc.Width;
                spriteDimensions.Y = texDesc.Height;

                var psConstants = new PsConstants()
                {
                    ScreenHeight = (float)_rc.ViewportSize.Height,
                    ScreenWidth = (float)_rc.ViewportSize.Width,
                    SpriteWidth = (float)_spriteWidth,
                    SpriteHeight = (float)_spriteHeight,
                    SpriteDimensions = spriteDimensions
                };

                _spriteDrawingEffect.PendingOperations.Add(new UberOperation()
                {
                    PsEffectType = PixelShaderEffectType.Sprite,
                    StartIndex = _startIndex,
                    Count = _vertexCount,
                    Topology = PrimitiveTopology.PointList,
                    PsConstants = psConstants,
                    ShaderResourceView = resourceView
                });

                // Commit it now as new constants will be set next time and they will mismatch
                _spriteDrawingEffect.Commit();
                _spriteDrawingEffect.Reset();
            }

            void IDisposable.Dispose()
            {
                End();
            }
        }

        #endregion
    }
}
