/*
 * Records one frame of 2D chart drawing into a Direct3D 11 image. The constructor binds the
 * image's colour and depth targets on the shared renderer, clears the image, sets the viewport and
 * begins each of the renderer's shared per-kind buffers. Each draw call then routes its work into
 * the buffer for its primitive kind. CheckSubmitBuffer ends and restarts the previously active
 * buffer whenever the kind, or for ellipses the pen, changes, so output keeps call order. The
 * nested path contexts add vertices to the lines, sprites or polygons buffer between Begin and
 * End, and Dispose ends every buffer before filling the image source.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;
using SciChart.Drawing.Common;
using SciChart.Drawing.DirectX.Context.D3D11.RenderBuffers;
using SciChart.Drawing.DirectX.Engine2D.Drawables;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Rendering;
using SciChart.Data;
using SharpDX;
using SharpDX.Direct3D;
using Device = SharpDX.Direct3D11.Device;
using Point = System.Windows.Point;
using Color = System.Windows.Media.Color;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    internal class DxRenderContext : RenderContextBase, IDirectXRenderContext
    {
        private readonly RenderOperationLayers _renderLayers = new RenderOperationLayers();
        private readonly Size _viewportSize;
        private readonly Direct3D11Image _direct3D11Image;
        /// <summary>
        /// Frame number passed on to sprites created here.
        /// </summary>
        private readonly long _frameIndex;

        /// <summary>
        /// The same buffers as the fields below, kept in a list so the constructor and Dispose can
        /// visit all of them in one fixed order.
        /// </summary>
        private readonly List<Direct3D11RenderContextBuffer> _renderBuffers = new List<Direct3D11RenderContextBuffer>();
        /// <summary>
        /// These buffer fields refer to buffers owned by Direct3D11Renderer.Instance and shared
        /// across contexts. This class never creates them, and Dispose only drops the references.
        /// </summary>
        private Direct3D11LinesRenderBuffer _linesBuffer;
        private Direct3D11PolygonsRenderBuffer _polygonsBuffer;
        private Direct3D11GammaSeriesRenderBuffer _gammaSeriesBuffer;
        private Direct3D11SpritesRenderBuffer _spritesBuffer;
        private Direct3D11ColorSpritesRenderBuffer _colorSpritesBuffer;
        private Direct3D11EllipsesRenderBuffer _ellipsesBuffer;
        private Direct3D11PixelsRenderBuffer _pixelsBuffer;
        
        /// <summary>
        /// Buffer that received the last primitive while caching was off. CheckSubmitBuffer
        /// compares each new target with it to decide whether to flush.
        /// </summary>
        private Direct3D11RenderContextBuffer _currContextBuffer;
        /// <summary>
        /// Pen of the last ellipse call. A different pen on the same buffer also forces a flush.
        /// </summary>
        private IPen2D _currPen;
        /// <summary>
        /// When true, CheckSubmitBuffer stops flushing, so primitives of different kinds queue up
        /// without breaking batches.
        /// </summary>
        private bool _bPrimitvesCachingEnabled;

        public DxRenderContext(Direct3D11Image direct3D10Image, long frameIndex, Dictionary<FontCacheKey, ISprite2D> fontCache)
            : base(fontCache)
        {
            _frameIndex = frameIndex;

            _direct3D11Image = direct3D10Image;

            // The check runs after the assignment but before any member of the image is read, so a
            // disposed surface fails here rather than with a null dereference below.
            Guard.NotNull(_direct3D11Image, "The _direct3D11Image instance is null, please check if you are not using a Disposed SciChartSurface");

            // Viewport equals the render target size. Each buffer gets this size before Begin.
            _viewportSize = new Size(_direct3D11Image.TargetWidth, _direct3D11Image.TargetHeight);

            // Targets must be bound before Clear and SetViewPort, because both act on the
            // currently bound targets.
            Direct3D11Renderer.Instance.SetColorTarget(_direct3D11Image.ColorTargetView);
            Direct3D11Renderer.Instance.SetDepthTarget(_direct3D11Image.DepthStencilView);

            // The first clear uses the image's own ClearColor. The public Clear method uses
            // transparent black instead.
            Direct3D11Renderer.Instance.Clear(_direct3D11Image.ClearColor);
            Direct3D11Renderer.Instance.SetViewPort(0, 0, _direct3D11Image.TargetWidth, _direct3D11Image.TargetHeight);

            _linesBuffer = Direct3D11Renderer.Instance._renderLinesBuffer;
            _polygonsBuffer = Direct3D11Renderer.Instance._renderPolygonsBuffer;
            _spritesBuffer = Direct3D11Renderer.Instance._renderSpritesBuffer;
            _colorSpritesBuffer = Direct3D11Renderer.Instance._renderColorSpritesBuffer;
            _ellipsesBuffer = Direct3D11Renderer.Instance._renderEllipsesBuffer;
            _pixelsBuffer = Direct3D11Renderer.Instance._renderPixelsBuffer;
            _gammaSeriesBuffer = Direct3D11Renderer.Instance._gammaSeriesBuffer;

            // The list is cleared first so repeated construction cannot add a buffer twice. The
            // order added here is also the order in which Dispose ends the buffers.
            _renderBuffers.Clear();
            _renderBuffers.Add(_spritesBuffer);
            _renderBuffers.Add(_colorSpritesBuffer);
            _renderBuffers.Add(_polygonsBuffer);
            _renderBuffers.Add(_gammaSeriesBuffer);
            _renderBuffers.Add(_linesBuffer);
            _renderBuffers.Add(_ellipsesBuffer);
            _renderBuffers.Add(_pixelsBuffer);

            // Every buffer is begun up front, so any draw method can add to any buffer without
            // setting it up first.
            foreach (var buf in _renderBuffers)
            {
                buf.ViewportSize = ViewportSize;
                buf.Begin();
            }

        }

        public override RenderOperationLayers Layers { get { return _renderLayers; } }

        public override Size ViewportSize { get { return _viewportSize; } } 

        private void WriteToDebug(string format, params object[] args)
        {
        }

        public override void Clear()
        {
            // Clears to fully transparent black, ignoring the image's ClearColor.
            Direct3D11Renderer.Instance.Clear(new Color4(0, 0, 0, 0));
        }

        public override IBrush2D CreateBrush(System.Windows.Media.Color color, double opacity = 1, bool? alphaBlend = null)
        {
            return new DxSolidColorBrush2D(color, opacity, true);
        }

        public override IBrush2D CreateBrush(Brush brush, double opacity, TextureMappingMode mappingMode)
        {
            // A null brush yields a fully transparent solid brush, so callers can draw with it
            // without checking for null.
            if (null == brush)
            {
                return CreateBrush(System.Windows.Media.Color.FromArgb(0, 0, 0, 0), 1, null);
            }
            else if (brush is SolidColorBrush)
            {
                // Solid brushes are reduced to their colour with the requested opacity. Every
                // other brush kind becomes a TextureBrush tied to this image and the given mapping
                // mode.
                var solidBrush = (brush as SolidColorBrush);
                return CreateBrush(solidBrush.Color, opacity, null);
            }

            return new TextureBrush(this, brush, _direct3D11Image, mappingMode);
        }

        public override void FillRectangle(IBrush2D brush, Point pt1, Point pt2, double gradientRotationAngle = 0)
        {
            // The corners are clipped in place before queuing, so the polygons buffer receives the
            // adjusted rectangle.
            ClipRectangle(ref pt1, ref pt2);

            CheckSubmitBuffer(_polygonsBuffer);

            _polygonsBuffer.FillRectangle(brush, pt1, pt2, gradientRotationAngle);
        }

        public override void FillArea(IBrush2D brush, IEnumerable<Tuple<Point, Point>> lines, bool isVerticalChart = false, double gradientRotationAngle = 0)
        {
            CheckSubmitBuffer(_polygonsBuffer);

            _polygonsBuffer.FillArea(brush, lines, gradientRotationAngle, isVerticalChart);
        }

        /// <summary>
        /// Creates a pen, so it can be used to draw lines
        /// </summary>
        public override IPen2D CreatePen(
            Color color, bool antiAliasing, float strokeThickness, double opacity = 1, double[] strokeDashArray = null, PenLineCap strokeEndLineCap = PenLineCap.Round)
        {
            var pen = new Pen2D(color, antiAliasing, strokeThickness, opacity, strokeDashArray);

            return pen;
        }

        public override void SetPrimitivesCachingEnabled(bool bEnabled)
        {
            // Repeating the current setting is a no-op, so it neither flushes nor changes state.
            if (bEnabled == _bPrimitvesCachingEnabled)
            {
                return;
            }

            _bPrimitvesCachingEnabled = bEnabled;

            // Turning caching on ends and restarts the active buffer once, so earlier primitives
            // are kept apart from the cached run. Turning it off flushes nothing, and the next
            // CheckSubmitBuffer compares against the buffer that was current before caching began.
            if (_currContextBuffer != null && _bPrimitvesCachingEnabled)
            {
                _currContextBuffer.End();
                _currContextBuffer.Begin();
            }
        }

        public override void DrawPixelsVertically(int xLeft, int xRight, int yStartBottom, int yEndTop,
            IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
        {
            CheckSubmitBuffer(_pixelsBuffer);

            _pixelsBuffer.DrawPixelsVertically(xLeft, yStartBottom, yEndTop, pixelColorsArgb, opacity, yAxisIsFlipped);
        }

        public override void DrawPixelsVertically(int xLeft, int xRight, int[] yCoordinates,
            IList<int> pixelColorsArgb, double opacity, bool isUniform, bool yAxisIsFlipped)
        {
            CheckSubmitBuffer(_pixelsBuffer);

            _pixelsBuffer.DrawPixelsVertically(xLeft, yCoordinates, pixelColorsArgb, opacity, isUniform, yAxisIsFlipped);
        }

        public override ISprite2D CreateSprite(FrameworkElement fe)
        {
            var sprite = new DxSpriteFromFrameworkElement(this, fe, _direct3D11Image, _frameIndex);

            return sprite;
        }

        public override ISprite2D CreateSprite(WriteableBitmap spriteContent)
        {
            var sprite = new DxSpriteFromBitmap(this, spriteContent, _direct3D11Image, _frameIndex);

            return sprite;
        }

        public override void DrawEllipse(IPen2D strokePen, IBrush2D fillBrush, Point center, double width, double height)
        {
            // The pen is passed too, so back-to-back ellipses with the same pen share a batch,
            // while a pen change ends and restarts the ellipses buffer.
            CheckSubmitBuffer(_ellipsesBuffer, strokePen);
            _ellipsesBuffer.DrawEllipse(width, height, center, fillBrush, strokePen);
        }

        public override void DrawEllipses(IPen2D strokePen, IBrush2D fillBrush, IEnumerable<Point> centres, double width, double height)
        {
            CheckSubmitBuffer(_ellipsesBuffer, strokePen);
            _ellipsesBuffer.DrawEllipses((float)width, (float)height, centres, fillBrush, strokePen);
        }

        public override IPathDrawingContext BeginLine(IPen2D pen, double startX, double startY)
        {
            // Dashed pens get the subclass that writes a per-vertex dash texture coordinate.
            // Either way the pen must be a Pen2D, otherwise the cast throws.
            return pen.HasDashes
                ? (IPathDrawingContext)new DxDashLineDrawingContext((Pen2D)pen, this, startX, startY)
                : new DxLineDrawingContext((Pen2D)pen, this, startX, startY);
        }

        public override IPathDrawingContext BeginPolygon(IBrush2D brush, double startX, double startY, double gradientRotationAngle = 0.0)
        {
            return new DxFillDrawingContext(brush, this, startX, startY) { GradientRotationAngle = gradientRotationAngle};
        }

        public override IPathDrawingContext BeginSpriteBatch(ISprite2D sprite, double centerX, double centerY, double? width = null, double? height = null)
        {
            // Only DxSprite2D sprites are accepted, because the cast throws for any other
            // ISprite2D.
            return new DxSpriteDrawingContext((DxSprite2D) sprite, this, centerX, centerY, width, height);
        }

        public void BeginScene()
        {
            Direct3D11Renderer.Instance._dx9Device.BeginScene();
        }

        public void EndScene()
        {
            Direct3D11Renderer.Instance._dx9Device.EndScene();
        }

        public override void Dispose()
        {
            WriteToDebug(">> Dispose()");
            
            // Failures while ending buffers or filling the image go to the renderer's failure
            // callback. If the callback returns false, the exception text is shown in a message
            // box and is not rethrown.
            try
            {
                // Ending every buffer writes out whatever primitives are still queued before the
                // image source is filled.
                foreach (var buffer in _renderBuffers)
                {
                    buffer.End();
                }

                if (_direct3D11Image != null)
                {
                    // Runs only after all buffers have ended, so the image receives the finished
                    // frame.
                    _direct3D11Image.FillSource();
                }

                _renderBuffers.Clear();
                _linesBuffer = null;
                _polygonsBuffer = null;
                _gammaSeriesBuffer = null;
                _spritesBuffer = null;
                _ellipsesBuffer = null;
                _pixelsBuffer = null;
                
                base.Dispose();
            }
            catch(Exception ex)
            {
                if (!Direct3D11Renderer.Instance.HandleRenderFailedCallback(ex))
                {
                    System.Windows.MessageBox.Show(ex.ToString());
                }
            }

            WriteToDebug("<< Dispose()");
        }

        private void CheckSubmitBuffer(Direct3D11RenderContextBuffer newBuffer, IPen2D pen)
        {
            // While caching is enabled the active buffer is neither flushed nor updated, so
            // batches of different kinds are not broken up.
            if (_bPrimitvesCachingEnabled)
            {
                return;
            }

            if (_currContextBuffer != null) 
            {
                // Only the previously active buffer is ended and restarted, and only when the
                // target buffer or the pen changes. For example, two ellipses drawn with pen A
                // need no flush, but a third drawn with pen B closes the first two.
                if (!ReferenceEquals(newBuffer, _currContextBuffer) || !ReferenceEquals(pen, _currPen))
                {
                    _currContextBuffer.End();
                    _currContextBuffer.Begin();
                }
            }
            
            // Recorded even on the first call, when there was nothing to flush.
            _currContextBuffer = newBuffer;
            _currPen = pen;
        }

        private void CheckSubmitBuffer(Direct3D11RenderContextBuffer newBuffer)
        {
            if (_bPrimitvesCachingEnabled)
            {
                return;
            }

            if (_currContextBuffer != null)
            {
                // Same rule as the pen overload, but the buffer identity alone decides, for kinds
                // whose batches do not depend on a pen.
                if (!ReferenceEquals(newBuffer, _currContextBuffer))
                {
                    _currContextBuffer.End();
                    _currContextBuffer.Begin();
                }
            }

            _currContextBuffer = newBuffer;
        }

        public void RenderGammaSeriesFilledTriangles(List<Point> points, List<Point> gammaPoints, List<uint> colors)
        {
            CheckSubmitBuffer(_gammaSeriesBuffer);

            _gammaSeriesBuffer.RenderGammaSeriesFilled(points, gammaPoints, colors);
        }

        public void RenderColorTriangles(List<Point> points, List<double> heights, List<uint> colors)
        {
            // Colour triangles share the gamma-series buffer, so switching between these two
            // methods never forces a flush.
            CheckSubmitBuffer(_gammaSeriesBuffer);
            _gammaSeriesBuffer.RenderColorTriangles(points, heights, colors);
        }

        public override bool IsCompatibleType<T>(T obj)
        {
            // True only for the three concrete types this context produces. Objects from other
            // render contexts are rejected.
            return obj is DxTexture2D
                || obj is Pen2D
                || obj is DxSolidColorBrush2D;
        }

        public override ITexture2D CreateTexture(int width, int height, TextureFormats textureFormat = TextureFormats.Float)
        {
            return new DxTexture2D(this, _direct3D11Image.D3D11Device, width, height, textureFormat);
        }

        public ITexture2D CreateTexture(int width, int height, double[] xMultipliers, double[] yMultipliers, TextureFormats textureFormat = TextureFormats.Float)
        {
            return new DxTexture2D(this, _direct3D11Image.D3D11Device, width, height, textureFormat);
        }

        public override void DrawTexture(ITexture2D texture, Rect viewportRect, TextureFiltering filtering = TextureFiltering.NearestNeighbor)
        {
            CheckSubmitBuffer(_polygonsBuffer);
            // Only Linear filtering turns on the smooth flag. NearestNeighbor and any other value
            // pass false.
            _polygonsBuffer.FillTexturedRectangle(texture, viewportRect, filtering == TextureFiltering.Linear);
        }

        public override void DrawHeightTextureContours(ITexture2D texture, ITexture2D heightsTexture, Rect viewportRect, Color color, float thickness, float interval, float offset, float zmin, float zmax)
        {
            CheckSubmitBuffer(_polygonsBuffer);
            // The WPF colour is packed into the integer form that the polygons buffer expects.
            int col = Pen2D.ConvertColor(color);
            _polygonsBuffer.DrawHeightmapContoursRectangle(texture, heightsTexture, viewportRect, col, 0, thickness, interval, offset, zmin, zmax);
        }

        public void DrawColoredSprites(ISprite2D sprite, ColoredVertex[] vertices, int startIndex, int count)
        {
            // An empty range returns before touching the buffer state, so it neither flushes the
            // active buffer nor becomes current.
            if (count == 0)
                return;

            CheckSubmitBuffer(_colorSpritesBuffer);

             _colorSpritesBuffer.DrawColorSprites(sprite, vertices, startIndex, count);
            // Other pending primitive kinds are flushed first, and the buffer is recorded as
            // current. The next draw of a different kind then flushes these sprites first.
            _currContextBuffer = _colorSpritesBuffer;
        }

        public void DrawLineStrip(IPen2D pen, ColoredVertex[] vertices, int startIndex, int count)
        {
            // As with sprites, an empty strip changes no buffer state.
            if (count == 0)
                return;

            CheckSubmitBuffer(_linesBuffer);

            _linesBuffer.DrawLineStrip((Pen2D)pen, vertices, startIndex, count);
            // Other pending primitive kinds are flushed first, and the buffer is recorded as
            // current, so a later switch to another buffer flushes this strip before the other
            // primitives.
            _currContextBuffer = _linesBuffer;
        }

        public override IExtremeRenderContext2D AsExtremeRenderContext()
        {
            return this;
        }

        /// <summary>
        /// Streams a solid polyline into the shared lines buffer. Each Begin-to-End run becomes one
        /// PrimitiveInfo that covers a contiguous vertex range, and a run is split whenever the
        /// buffer nears capacity.
        /// </summary>
        internal class DxLineDrawingContext : IPathDrawingContext
        {
            protected readonly Size _viewportSize;
            protected readonly DxRenderContext _context;
            protected readonly Direct3D11LinesRenderBuffer _linesBuffer;

            protected Pen2D _pen;

            /// <summary>
            /// Packed pen colour, written into every vertex because the shader colour constant is
            /// white.
            /// </summary>
            protected int _iColor;
            /// <summary>
            /// Last point added. End repeats it as the closing adjacency vertex, and the dash
            /// subclass measures segment length from it.
            /// </summary>
            protected double _lastX;
            protected double _lastY;
            protected bool _useAdjancy;
            protected int _vertexCount;
            /// <summary>
            /// Buffer index of the first vertex of the current run. It becomes
            /// PrimitiveInfo.StartVertex in End.
            /// </summary>
            protected int _startVertexIndex;

            public DxLineDrawingContext(Pen2D pen, DxRenderContext context, double x, double y)
            {
                _context = context;
                _viewportSize = _context.ViewportSize;
                _linesBuffer = _context._linesBuffer;

                _lastX = x;
                _lastY = y;

                // Switching to the lines buffer happens before Begin adds the first vertex, so any
                // pending work in another buffer is ended ahead of this line.
                _context.CheckSubmitBuffer(_context._linesBuffer);

                Begin(pen, x, y);
            }

            public virtual IPathDrawingContext Begin(IPathColor pen, double x, double y)
            {
                _pen = (Pen2D)pen;

                // Do not use adjancy for primitives with dashes
                _useAdjancy = _pen.StrokeThickness > 1f && !_pen.HasDashes;

                _iColor = _pen.ColorCode;

                // Captured before the first AddColoredVertex, so the run starts at this point's
                // vertex.
                _startVertexIndex = _linesBuffer.CurrentVertexIndex;

                _linesBuffer.AddColoredVertex((float)x, (float)y, _iColor, 0f);
                _vertexCount = 1;

                _lastY = y;
                _lastX = x;

                // The duplicated start point is the adjacency vertex for the first segment. For
                // example, a thick pen drawing three points yields p0, p0, p1, p2 and then p2 from
                // End, five vertices in all.
                if (_useAdjancy)
                {
                    _linesBuffer.AddColoredVertex((float)x, (float)y, _iColor, 0f);
                    _vertexCount = 2;
                }

                return this;
            }

            IPathDrawingContext IPathDrawingContext.MoveTo(double x, double y)
            {
                // On this context MoveTo draws a segment to the point rather than lifting the pen,
                // so a path is one continuous strip.
                LineTo(x, y);

                _lastX = x;
                _lastY = y;

                return this;
            }

            protected virtual void LineTo(double x, double y)
            {
                _vertexCount++;

                _linesBuffer.AddColoredVertex((float)x, (float)y, _iColor, 0f);

                _lastY = y;
                _lastX = x;

                // The split happens four vertices short of capacity, which leaves room for the
                // closing adjacency vertex End adds. The current run is recorded and the buffer is
                // ended and restarted, then Begin starts a new run at this point, so the line
                // continues unbroken.
                if (_linesBuffer.CurrentVertexIndex >= _linesBuffer.MaxVertexCount - 4)
                {
                    End();

                    _linesBuffer.End();
                    _linesBuffer.Begin();

                    Begin(_pen, x, y);
                } 
            }

            public void End()
            {
                RenderingTechniqueIndex2D mode;
                PrimitiveTopology type;

                // The repeated last point gives the final segment its trailing neighbour,
                // balancing the duplicate added in Begin.
                if (_useAdjancy)
                {
                    // Add ending vertex
                    _vertexCount++;
                    _linesBuffer.AddColoredVertex((float)_lastX, (float)_lastY, _iColor, 0f);
                    
                    // Set mode to LineStrip with adjancy 
                    mode = _pen.Antialiased ? RenderingTechniqueIndex2D.Render_AntiAliased_ThickLines : RenderingTechniqueIndex2D.Render_ThickLines;
                    type = PrimitiveTopology.LineStripWithAdjacency;
                }
                else
                {
                    // No adjancy
                    mode = _pen.Antialiased ? RenderingTechniqueIndex2D.Render_AntiAliased_Lines : RenderingTechniqueIndex2D.Render_Lines;
                    type = PrimitiveTopology.LineStrip;
                }

                // A non-antialiased pen of thickness 1 or less is drawn with the colour-triangles
                // technique, overriding the choice above. Such pens never use adjacency, so the
                // topology stays LineStrip.
                if (!_pen.Antialiased && _pen.StrokeThickness <= 1f)
                {
                    mode = RenderingTechniqueIndex2D.Render_ColorTriangles;
                }

                // Antialiasing reserves one unit of thickness for the smooth border. For example,
                // an antialiased pen of thickness 3 gives HalfOfThickness 1 and
                // SmoothBorderThickness 1, and without antialiasing it gives 1.5 and 0.
                float aa = _pen.Antialiased ? 1f : 0f;

                var shaderResourceView = _pen.GetTexture();
                var args = new DrawingConstantsForShaders()
                                  {
                                      HalfOfThickness = (_pen.StrokeThickness - aa) * 0.5f,
                                      Color = new Vector4(1f, 1f, 1f, 1f),
                                      SmoothBorderThickness = aa,
                                      ViewportHeight = (float)_viewportSize.Height,
                                      ViewportWidth = (float)_viewportSize.Width
                                  };

                // End only records the draw range and constants. The vertices already sit in the
                // buffer and are drawn when the buffer itself ends.
                _linesBuffer.Primitives.Add(
                    new PrimitiveInfo()
                    {
                        RenderingTechniqueIndex = mode,
                        StartVertex = _startVertexIndex,
                        VertexCount = _vertexCount,
                        PrimitiveType = type,
                        DrawingConstantsForShaders = args,
                        ShaderResourceView = shaderResourceView
                    });
            }

            /// <summary>
            /// Disposing closes the run, so a using block around BeginLine records the line
            /// automatically.
            /// </summary>
            void IDisposable.Dispose()
            {
                End();
            }
        }

        /// <summary>
        /// Dashed version of the line context. Each vertex carries the running path length, in
        /// units of dash pattern length, as its texture coordinate.
        /// </summary>
        internal class DxDashLineDrawingContext : DxLineDrawingContext
        {
            private float _textureOffset;

            public DxDashLineDrawingContext(Pen2D pen, DxRenderContext context, double x, double y)
                : base(pen, context, x, y)
            {

            }

            /// <summary>
            /// Resets the dash coordinate, so every new run, including one started by a capacity
            /// split, restarts the pattern at zero.
            /// </summary>
            public override IPathDrawingContext Begin(IPathColor pen, double x, double y)
            {
                _textureOffset = 0;

                _pen = (Pen2D)pen;

                // Do not use adjancy for primitives with dashes
                _useAdjancy = _pen.StrokeThickness >= 1f && !_pen.HasDashes;

                _iColor = _pen.ColorCode;

                _startVertexIndex = _linesBuffer.CurrentVertexIndex;

                _linesBuffer.AddColoredVertex((float)x, (float)y, _iColor, 0f);
                _vertexCount = 1;

                _lastY = y;
                _lastX = x;

                return this;
            }

            protected override void LineTo(double x, double y)
            {
                _vertexCount++;

                double dx = x - _lastX;
                double dy = y - _lastY;

                // Segment length divided by the pattern length advances the coordinate. For
                // example, a segment from (0,0) to (30,40) with a pattern length of 20 adds 50 /
                // 20 = 2.5.
                var length = (float)Math.Sqrt(dx * dx + dy * dy);
                _textureOffset += length / _pen.GetPatternLength();

                _linesBuffer.AddColoredVertex((float)x, (float)y, _iColor, _textureOffset);

                _lastY = y;
                _lastX = x;

                // The split happens one vertex short of capacity, because without adjacency End
                // adds no vertex. The run is recorded, the buffer is ended and restarted, and a
                // new run starts at this point.
                if (_linesBuffer.CurrentVertexIndex == _linesBuffer.MaxVertexCount - 1)
                {
                    End();

                    _linesBuffer.End();
                    _linesBuffer.Begin();

                    Begin(_pen, x, y);
                }
            }
        }

        /// <summary>
        /// Collects polygon points in memory and hands them to the polygons buffer only in End.
        /// Unlike the line context, the buffer switch happens at End, not at construction.
        /// </summary>
        internal sealed class DxFillDrawingContext : IPathDrawingContext
        {
            private readonly DxRenderContext _dxRenderContext;

            private IBrush2D _brush;
            private List<Point> _points;

            public DxFillDrawingContext(IBrush2D brush, DxRenderContext dxRenderContext, double startX, double startY)
            {
                _dxRenderContext = dxRenderContext;

                Begin(brush, startX, startY);
            }

            public double GradientRotationAngle { get; set; }

            public IPathDrawingContext Begin(IPathColor color, double x, double y)
            {
                _brush = (IBrush2D)color;
                // A fresh list for each Begin, so calling Begin again drops any points not yet
                // filled.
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
                // The switch happens at fill time, so primitives drawn while the points were
                // gathered keep their place ahead of this polygon.
                _dxRenderContext.CheckSubmitBuffer(_dxRenderContext._polygonsBuffer);
                _dxRenderContext._polygonsBuffer.FillPolygon(_brush, _points, GradientRotationAngle);
            }

            void IDisposable.Dispose()
            {
                End();
            }
        }

        /// <summary>
        /// Batches copies of one sprite as a point list. Each MoveTo adds a centre point, not a
        /// connected segment, and End records the batch with the sprite's texture and size.
        /// </summary>
        internal sealed class DxSpriteDrawingContext : IPathDrawingContext
        {
            private readonly Direct3D11SpritesRenderBuffer _spritesBuffer;
            private readonly DxRenderContext _dxRenderContext;
            /// <summary>
            /// Capacity threshold, one below the buffer's maximum vertex count.
            /// </summary>
            private readonly int _vertexBufferMax;

            private DxSprite2D _sprite;
            private int _startVertexIndex;
            private int _vertexCount;

            private double _width;
            private double _height;

            public DxSpriteDrawingContext(DxSprite2D sprite, DxRenderContext dxRenderContext, double startX, double startY, double? width, double? height)
            {
                _dxRenderContext = dxRenderContext;
                _spritesBuffer = _dxRenderContext._spritesBuffer;

                // Switches to the sprites buffer before any vertex is added, ending any pending
                // work in another buffer.
                _dxRenderContext.CheckSubmitBuffer(_spritesBuffer);

                _vertexBufferMax = _spritesBuffer.MaxVertexCount - 1;

                _sprite = sprite;

                // A missing width or height falls back to the sprite's own size.
                _width = width ?? _sprite.Width;
                _height = height ?? _sprite.Height;

                Begin(sprite, startX, startY);
            }

            public IPathDrawingContext Begin(IPathColor color, double x, double y)
            {
                // Only the start index and the first point are set here. The sprite and size stay
                // as chosen in the constructor.
                _startVertexIndex = _spritesBuffer.CurrentVertexIndex;

                _spritesBuffer.AddVertex(x, y);

                _vertexCount = 1;

                return this;
            }

            public IPathDrawingContext MoveTo(double x, double y)
            {
                _vertexCount++;

                _spritesBuffer.AddVertex(x, y);

                // When the buffer reaches the threshold, the current batch is recorded and the
                // buffer is ended and restarted. Begin then starts a new batch whose first vertex
                // is this point again.
                if (_spritesBuffer.CurrentVertexIndex == _vertexBufferMax)
                {
                    End();

                    _spritesBuffer.End();
                    _spritesBuffer.Begin();

                    Begin(_sprite, x, y);
                }

                return this;
            }

            public void End()
            {
               var shaderResourceView = _sprite.GetTexture();

               var args = new DrawingConstantsForShaders()
                              {
                                  ViewportHeight = (float)_dxRenderContext.ViewportSize.Height,
                                  ViewportWidth = (float)_dxRenderContext.ViewportSize.Width,
                                  SpriteOrPrimitiveWidth = (float)_width,
                                  SpriteOrPrimitiveHeight = (float)_height,
                              };

                // Point-list topology means one vertex per sprite. The shader gets the sprite
                // width and height through the constants, along with the viewport size.
                _spritesBuffer.Primitives.Add(
                    new PrimitiveInfo
                        {
                            RenderingTechniqueIndex = RenderingTechniqueIndex2D.Render_Sprites,
                            StartVertex = _startVertexIndex,
                            VertexCount = _vertexCount,
                            PrimitiveType = PrimitiveTopology.PointList,
                            DrawingConstantsForShaders = args,
                            ShaderResourceView = shaderResourceView
                        });

                // The sprites buffer is ended and restarted right away, so each batch is flushed
                // as soon as it is recorded instead of waiting for a buffer switch.
                _spritesBuffer.End();
                _spritesBuffer.Begin();
            }

            void IDisposable.Dispose()
            {
                End();
            }
        }
    }
}
