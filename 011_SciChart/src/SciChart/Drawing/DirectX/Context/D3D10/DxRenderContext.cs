/*
 * Implements a Direct3D 10 render context that turns 2D chart drawing calls into vertices and
 * PrimitiveInfo records queued in the renderer's shared render buffers for one frame. The
 * constructor binds the image's colour and depth targets, clears them, sets a full-size viewport
 * and begins every buffer; Dispose ends them in the same order and then calls FillSource on the
 * image. Each drawing method reaches its buffer through CheckSubmitBuffer, which ends and restarts
 * the previously used buffer whenever drawing moves to a different buffer, unless primitive
 * caching is on. Nested path contexts for lines, filled polygons and sprite batches write vertices
 * straight into those buffers and add their primitive when they end. Text goes through the
 * renderer's Direct3D 9 device and default sprite instead.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Data;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Drawing;
using SciChart.Drawing.Common;
using SciChart.Drawing.DirectX.Context.D3D10.RenderBuffers;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Drawables;
using SciChart.Drawing.DirectX.Helpers;
using SciChart.Drawing.DirectX.Rendering;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D10;
using Color = System.Windows.Media.Color;
using Matrix = SharpDX.Matrix;
using Point = System.Windows.Point;

namespace SciChart.Drawing.DirectX.Context.D3D10
{
    // ReSharper disable InconsistentNaming
    internal class DxRenderContext : RenderContextBase, IDirectXRenderContext
    // ReSharper restore InconsistentNaming
    {
        /// <summary>
        /// Fixed at construction from the image's target width and height, and handed to every
        /// buffer and to the shader constants of each line and sprite primitive.
        /// </summary>
        private readonly Size _viewportSize;
        private readonly Direct3D10Image _direct3D10Image;
        /// <summary>
        /// Passed unchanged to every sprite this context creates.
        /// </summary>
        private readonly long _frameIndex;

        private readonly RenderOperationLayers _renderLayers = new RenderOperationLayers();

        /// <summary>
        /// These six fields refer to buffer instances owned by Direct3D10Renderer.Instance, not
        /// created here; Dispose sets them to null without releasing the buffers.
        /// </summary>
        private Direct3D10LinesRenderBuffer _linesBuffer;
        private Direct3D10PolygonsRenderBuffer _polygonsBuffer;
        private Direct3D10GammaSeriesRenderBuffer _gammaSeriesBuffer;
        private Direct3D10SpritesRenderBuffer _spritesBuffer;
        private Direct3D10EllipsesRenderBuffer _ellipsesBuffer;
        private Direct3D10PixelsRenderBuffer _pixelsBuffer;
        /// <summary>
        /// Order matters: the constructor begins the buffers and Dispose ends them in exactly this
        /// order, sprites first and pixels last.
        /// </summary>
        private readonly List<Direct3D10RenderContextBuffer> _renderBuffers = new List<Direct3D10RenderContextBuffer>();

        /// <summary>
        /// The buffer that last received work when caching is off; null until the first
        /// CheckSubmitBuffer call, and left unchanged while caching is on.
        /// </summary>
        private Direct3D10RenderContextBuffer _currContextBuffer;
        /// <summary>
        /// Only the pen-aware CheckSubmitBuffer overload, used by the ellipse methods, sets this.
        /// </summary>
        private IPen2D _currPen;

        /// <summary>
        /// When true, CheckSubmitBuffer does nothing, so consecutive calls to different buffers no
        /// longer end and restart one another.
        /// </summary>
        private bool _bPrimitvesCachingEnabled;
        #region Constructor

        private void WriteToDebug(string format, params object[] args)
        {
        }

       

        /// <summary>
        /// Must be created for each frame before any drawing: it points the shared renderer at this
        /// image's targets, so drawing from two contexts at once would mix targets.
        /// </summary>
        public DxRenderContext(Direct3D10Image direct3D10Image, long frameIndex, Dictionary<FontCacheKey, ISprite2D> fontCache)
            : base(fontCache)
        {
            _frameIndex = frameIndex;

            _direct3D10Image = direct3D10Image;
            _viewportSize = new Size(_direct3D10Image.TargetWidth, _direct3D10Image.TargetHeight);


            Direct3D10Renderer.Instance.SetColorTarget(_direct3D10Image.ColorTargetView);
            Direct3D10Renderer.Instance.SetDepthTarget(_direct3D10Image.DepthStencilView);
            // Clears to the image's own clear colour; the public Clear method uses transparent
            // black instead.
            Direct3D10Renderer.Instance.Clear(_direct3D10Image.ClearColor);

            Direct3D10Renderer.Instance.SetViewPort(0, 0, _direct3D10Image.TargetWidth, _direct3D10Image.TargetHeight);

            _linesBuffer = Direct3D10Renderer.Instance._renderLinesBuffer;
            _polygonsBuffer = Direct3D10Renderer.Instance._renderPolygonsBuffer;
            _spritesBuffer = Direct3D10Renderer.Instance._renderSpritesBuffer;
            _ellipsesBuffer = Direct3D10Renderer.Instance._renderEllipsesBuffer;
            _pixelsBuffer = Direct3D10Renderer.Instance._renderPixelsBuffer;
            _gammaSeriesBuffer = Direct3D10Renderer.Instance._gammaSeriesBuffer;

            // The list belongs to this instance and is freshly created, so Clear only guards the
            // add sequence that follows.
            _renderBuffers.Clear();
            _renderBuffers.Add(_spritesBuffer);
            _renderBuffers.Add(_polygonsBuffer);
            _renderBuffers.Add(_gammaSeriesBuffer);
            _renderBuffers.Add(_linesBuffer);
            _renderBuffers.Add(_ellipsesBuffer);
            _renderBuffers.Add(_pixelsBuffer);


            foreach (var buffer in _renderBuffers)
            {
                // ViewportSize returns _viewportSize, which is already set at this point, so every
                // buffer starts with the target size.
                buffer.ViewportSize = ViewportSize;
                buffer.Begin();
            }
        }

        #endregion

        public override RenderOperationLayers Layers
        {
            get { return _renderLayers; }
        }

        public override Size ViewportSize
        {
            get { return _viewportSize; }
        }


        public override void Clear()
        {
            // Clears to transparent black (all channels zero), unlike the constructor, which uses
            // the image's clear colour.
            Direct3D10Renderer.Instance.Clear(new Color4(0, 0, 0, 0));
        }

        public override IBrush2D CreateBrush(Color color, double opacity = 1, bool? alphaBlend = null)
        {
            // The third argument is passed as true whatever alphaBlend holds.
            return new DxSolidColorBrush2D(color, opacity, true);
        }

        public override IBrush2D CreateBrush(Brush brush, double opacity, TextureMappingMode mappingMode)
        {
            // A null brush becomes a fully transparent solid brush, so callers always get a usable
            // brush back.
            if (brush == null)
            {
                return CreateBrush(Color.FromArgb(0, 0, 0, 0));
            }


            // Solid brushes keep a plain colour and fold the brush's own Opacity into the
            // requested opacity, e.g. opacity 0.5 with Brush.Opacity 0.8 gives 0.4.
            if (brush is SolidColorBrush)
            {
                SolidColorBrush sb = brush as SolidColorBrush;
                return CreateBrush(sb.Color, opacity * brush.Opacity);
            }

            // CloneCurrentValue returns a modifiable copy, so scaling its Opacity leaves the
            // caller's brush (which may be frozen) untouched; e.g. 0.6 times a requested 0.5
            // stores 0.3.
            var texBrush = brush.CloneCurrentValue();
            texBrush.Opacity *= opacity;

            return new TextureBrush(this, texBrush, _direct3D10Image, mappingMode);
        }

        #region Polygons and Fills

        public override void FillRectangle(IBrush2D brush, Point pt1, Point pt2, double gradientRotationAngle = 0.0)
        {
            // Ends the previously used buffer first if it is not the polygons buffer and caching
            // is off.
            this.CheckSubmitBuffer(_polygonsBuffer);

            _polygonsBuffer.FillRectangle(brush, pt1, pt2, gradientRotationAngle);
        }

        public override void FillArea(IBrush2D brush, IEnumerable<Tuple<Point, Point>> lines, bool isVerticalChart = false, double gradientRotationAngle = 0.0)
        {
            this.CheckSubmitBuffer(_polygonsBuffer);

            _polygonsBuffer.FillArea(brush, lines, gradientRotationAngle, isVerticalChart);
        }

        #endregion

        #region LineAndPoints


        public override IPen2D CreatePen(Color color, bool antiAliasing, float strokeThickness, double opacity = 1.0, double[] strokeDashArray = null, PenLineCap strokeEndLineCap = PenLineCap.Round)
        {
            // Only colour, antialiasing, thickness, opacity and the dash array reach Pen2D;
            // strokeEndLineCap is not passed on.
            return new Pen2D(color, antiAliasing, strokeThickness, opacity, strokeDashArray);
        }

        public IFont3D CreateFont(FontFamily family, int size)
        {
            // The font is keyed by the family's string form and the integer size.
            return new Font3D(family.ToString(), size);
        }

        public override void SetPrimitvesCachingEnabled(bool bEnabled)
        {
            _bPrimitvesCachingEnabled = bEnabled;

            // Only when enabling caching with a buffer already in use: the five renderer buffers
            // listed below are ended and restarted so caching starts with empty buffers; the
            // gamma-series buffer is not touched here.
            if (_currContextBuffer != null && _bPrimitvesCachingEnabled)
            {
                Direct3D10Renderer.Instance._renderPolygonsBuffer.End();
                Direct3D10Renderer.Instance._renderPolygonsBuffer.Begin();

                Direct3D10Renderer.Instance._renderLinesBuffer.End();
                Direct3D10Renderer.Instance._renderLinesBuffer.Begin();

                Direct3D10Renderer.Instance._renderSpritesBuffer.End();
                Direct3D10Renderer.Instance._renderSpritesBuffer.Begin();

                Direct3D10Renderer.Instance._renderPixelsBuffer.End();
                Direct3D10Renderer.Instance._renderPixelsBuffer.Begin();

                Direct3D10Renderer.Instance._renderEllipsesBuffer.End();
                Direct3D10Renderer.Instance._renderEllipsesBuffer.Begin();
            }
        }

        /// <summary>
        /// Streams a polyline's vertices straight into the lines buffer and, on End, adds one
        /// PrimitiveInfo covering the vertices written since the last Begin; the technique and
        /// topology come from the pen.
        /// </summary>
        internal sealed class DxLineDrawingContext : IPathDrawingContext, IPrototypeExtremeLineDrawingContext
        {
            private readonly Size _viewportSize;
            private readonly DxRenderContext _context;
            private readonly Direct3D10LinesRenderBuffer _linesBuffer;

            private Pen2D _pen;
            private int _iColor;


            /// <summary>
            /// Last point reached; End repeats it as the trailing adjacency vertex, and dashed
            /// MoveTo uses it as the segment start.
            /// </summary>
            private double _lastX;
            private double _lastY;
            private bool _useAdjancy;
            /// <summary>
            /// Vertices written for the current primitive, counting the duplicated adjacency
            /// vertices.
            /// </summary>
            private int _vertexCount;
            /// <summary>
            /// Index in the lines buffer where the current primitive's vertices start.
            /// </summary>
            private int _startVertexIndex;

            public DxLineDrawingContext(Pen2D pen, DxRenderContext context, double x, double y)
            {
                _context = context;

                _viewportSize = _context.ViewportSize;

                _linesBuffer = _context._linesBuffer;

                _lastX = x;
                _lastY = y;

                // Ends whichever buffer was used before, if it differs from the lines buffer,
                // before any vertex is written.
                _context.CheckSubmitBuffer(_context._linesBuffer);

                this.Begin(pen, x, y);
            }


            /// <summary>
            /// Starts a new primitive at (x, y); also called after every buffer overflow so the
            /// line carries on from its last point.
            /// </summary>
            public IPathDrawingContext Begin(IPathColor pen, double x, double y)
            {
                _pen = (Pen2D)pen;

                // Adjacency is used only for solid pens thicker than one pixel: thickness 1.5
                // without dashes uses it, thickness 3 with dashes does not.
                _useAdjancy = _pen.StrokeThickness > 1 && !_pen.HasDashes;

                _iColor = _pen.ColorCode;

                _startVertexIndex = _linesBuffer.CurrentVertexIndex;

                _linesBuffer.AddColoredVertex((float)x, (float)y, _iColor);
                _vertexCount = 1;

                // LineStripWithAdjacency treats the first and last vertex as neighbours rather
                // than drawn points, so the start point is written twice to make it both adjacency
                // and first drawn vertex.
                if (_useAdjancy)
                {
                    _linesBuffer.AddColoredVertex((float) x, (float) y, _iColor);
                    _vertexCount = 2;
                }

                return this;
            }

            private void LineTo(double x, double y)
            {
                _vertexCount++;

                _linesBuffer.AddColoredVertex((float) x, (float) y, _iColor);

                // Keeps four vertices of headroom so that End, which may add an adjacency vertex,
                // and the following Begin, which adds up to two, still fit in the buffer.
                if (_linesBuffer.CurrentVertexIndex>= (_linesBuffer.MaxVertexCount -4))
                {
                    // Closes the current primitive, ends and restarts the shared lines buffer,
                    // then opens a new primitive at the point just written so the stroke continues
                    // without a gap.
                    End();

                    _linesBuffer.End();
                    _linesBuffer.Begin();

                    Begin(_pen, x, y);
                }
            }

            /// <summary>
            /// Appends count prebuilt vertices in one call; unlike LineTo, the overflow test runs
            /// before writing.
            /// </summary>
            public IPrototypeExtremeLineDrawingContext LineToBatch(ColoredVertex[] vertices, int startIndex,int count)
            {
                // Flushes when current + 2 * count exceeds MaxVertexCount; e.g. max 1000, count
                // 300 and current 450 gives 750 > 700, so a new primitive starts at the batch's
                // first vertex.
                if (_linesBuffer.CurrentVertexIndex + count > (_linesBuffer.MaxVertexCount-count))
                {
                    End();

                    _linesBuffer.End();
                    _linesBuffer.Begin();

                    Begin(_pen, vertices[startIndex].X, vertices[startIndex].Y);
                }

                _linesBuffer.AddColoredVertices(vertices, startIndex, count);
                // Tracks the last vertex of the batch so End can repeat it as the trailing
                // adjacency vertex.
                _lastX = vertices[startIndex + count - 1].X;
                _lastY = vertices[startIndex + count - 1].Y;
                _vertexCount += count;

                return this;
            }

            public void End()
            {
                RenderingTechniqueIndex2D renderingTechnniqueIndex;
                PrimitiveTopology primitiveType;

                // Adjacency strips get a repeated last point, matching the repeated first point
                // from Begin.
                if (_useAdjancy)
                {
                    _vertexCount++;

                    _linesBuffer.AddColoredVertex((float) _lastX, (float) _lastY, _iColor);

                    // Thick solid pens: antialiased ones use the vertex-stream technique, aliased
                    // ones the thick aliased technique.
                    renderingTechnniqueIndex = _pen.Antialiased
                        ? RenderingTechniqueIndex2D.Render_ThickAntialiasedLinesTex2DAsVertexStream
                        : RenderingTechniqueIndex2D.Render_ThickAliasedLines;
                    primitiveType = PrimitiveTopology.LineStripWithAdjacency;
                }
                else
                {
                    renderingTechnniqueIndex = _pen.Antialiased
                        ? RenderingTechniqueIndex2D.Render_ThinAntialiasedLines
                        : RenderingTechniqueIndex2D.Render_ThinAliasedLines;
                    // Dashed pens use LineList, so every pair of vertices is one separate dash;
                    // solid thin pens use a continuous strip.
                    primitiveType = _pen.HasDashes
                        ? PrimitiveTopology.LineList
                        : PrimitiveTopology.LineStrip;
                }

                // Overrides the choice above for aliased pens at most one pixel wide; e.g.
                // thickness 1 and no antialiasing gives Render_ColorTriangles with LineStrip, or
                // LineList if dashed.
                if (!_pen.Antialiased && _pen.StrokeThickness <= 1.0)
                {
                    renderingTechnniqueIndex = RenderingTechniqueIndex2D.Render_ColorTriangles;
                }

                // Antialiased pens reserve one pixel for a smooth edge, taken from the thickness:
                // thickness 3 antialiased gives HalfOfThickness (3 - 1) * 0.5 = 1; thickness 2
                // aliased gives 1 with no border.
                var smoothBorderThickness = _pen.Antialiased ? 1.0f : 0.0f;

                // The constant colour is white; the pen's colour reaches the shader through the
                // colour code written with each vertex.
                var primitiveInfo  = new PrimitiveInfo()
                                   {
                                       RenderingTechniqueIndex = renderingTechnniqueIndex,
                                       StartVertex = _startVertexIndex,
                                       VertexCount = _vertexCount,
                                       PrimitiveType = primitiveType,
                                       DrawingConstantsForShaders = new DrawingConstantsForShaders()
                                                                  {
                                                                      HalfOfThickness = (_pen.StrokeThickness - smoothBorderThickness) * 0.5f,
                                                                      Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f),
                                                                      SmoothBorderThickness = smoothBorderThickness,
                                                                      ViewportHeight = (float) _viewportSize.Height,
                                                                      ViewportWidth = (float) _viewportSize.Width
                                                                  }
                                   };       

                // Only queued here; the buffer itself is ended by the overflow paths,
                // CheckSubmitBuffer or the render context's Dispose.
                _linesBuffer.Primitives.Add(primitiveInfo);
            }

            #region Implementation of IPathDrawingContext

            IPathDrawingContext IPathDrawingContext.MoveTo(double x, double y)
            {
                // Solid pens simply extend the strip; the new point is stored afterwards for End's
                // adjacency vertex.
                if (!_pen.HasDashes)
                {
                    LineTo(x, y);
                    _lastX = x;
                    _lastY = y;

                    return this;
                }

                var p1 = new Point(_lastX, _lastY);
                var p2 = new Point(x, y);

                // The segment from the last point to the new one is passed by reference to
                // ClipLine with the viewport size before being split into dashes.
                ClipLine(ref p1, ref p2, _viewportSize);

                var dashSplitter = _context.DashSplitter;
                // The splitter is shared by the whole render context and reset for each segment
                // from the pen's dash pattern.
                dashSplitter.Reset(p1, p2, _viewportSize, _pen);

                var isFirstLine = true;

                // A count of 1 means only the start vertex from Begin exists; that primitive is
                // ended and a fresh one is begun at the first dash, so the list begins on a dash
                // start.
                if (_vertexCount == 1)
                {
                    End();
                }
                else
                {
                    isFirstLine = false;
                }

                while (dashSplitter.MoveNext())
                {
                    LineD l = dashSplitter.Current;

                    // After the first dash every dash adds its start and end vertex, so the
                    // LineList stays in pairs of one dash each.
                    if (isFirstLine)
                    {
                        Begin(_pen, l.X1, l.Y1);
                        isFirstLine = false;
                    }
                    else
                    {
                        LineTo(l.X1, l.Y1);
                    }
                    LineTo(l.X2, l.Y2);
                }

                // Stores the unclipped target so the next segment starts from the requested point.
                _lastX = x;
                _lastY = y;

                return this;
            }

            #endregion

            #region Implementation of IDisposable

            void IDisposable.Dispose()
            {
                // Disposing, for example at the end of a using block, queues the primitive; End is
                // not guarded against being called twice.
                End();
            }

            #endregion

        }

        /// <summary>
        /// Collects the path's points in memory and fills them as one polygon only on End, so
        /// nothing reaches the polygons buffer before then.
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

            /// <summary>
            /// Set by BeginPolygon through an object initializer, after the constructor has already
            /// called Begin.
            /// </summary>
            public double GradientRotationAngle { get; set; }

            public IPathDrawingContext Begin(IPathColor color, double x, double y)
            {
                _brush = (IBrush2D)color;


                // A new list on each Begin, so a reused context does not carry points from an
                // earlier polygon.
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
                // The buffer switch is checked at End, the first moment this context writes to the
                // polygons buffer.
                _dxRenderContext.CheckSubmitBuffer(_dxRenderContext._polygonsBuffer);

                _dxRenderContext._polygonsBuffer.FillPolygon(_brush, _points, GradientRotationAngle);
            }

            #region Implementation of IDisposable

            void IDisposable.Dispose()
            {
                this.End();
            }

            #endregion
        }

        /// <summary>
        /// Writes one point vertex per sprite centre into the sprites buffer and draws them as a
        /// PointList with the sprite's texture and a shared width and height.
        /// </summary>
        internal sealed class DxSpriteDrawingContext : IPathDrawingContext
        {
            private readonly Direct3D10SpritesRenderBuffer _spritesBuffer;
            private readonly DxRenderContext _dxRenderContext;

            private int _startVertexIndex;
            private int _vertexCount;

            private double _width;
            private double _height;

            private DxSprite2D _sprite;

            /// <summary>
            /// One below the buffer capacity; MoveTo flushes when the write index reaches it.
            /// </summary>
            private readonly int _vertexBufferMax;

            public DxSpriteDrawingContext(DxSprite2D sprite, DxRenderContext dxRenderContext, double startX, double startY, double? width, double? height)
            {
                _dxRenderContext = dxRenderContext;
                _spritesBuffer = _dxRenderContext._spritesBuffer;


                _dxRenderContext.CheckSubmitBuffer(_spritesBuffer);

                _vertexBufferMax = _spritesBuffer.MaxVertexCount - 1;

                _sprite = sprite;
                // A null width or height falls back to the sprite's own size, e.g. a 16x16 sprite
                // with only width 32 given draws 32 wide and 16 high.
                _width = width ?? _sprite.Width;
                _height = height ?? _sprite.Height;

                Begin(sprite, startX, startY);
            }

            public IPathDrawingContext Begin(IPathColor color, double x, double y)
            {
                _startVertexIndex = _spritesBuffer.CurrentVertexIndex;

                _spritesBuffer.AddVertex(x, y);
                _vertexCount = 1;

                return this;
            }

            public IPathDrawingContext MoveTo(double x, double y)
            {
                _vertexCount++;

                _spritesBuffer.AddVertex(x, y);

                // Equality test: the flush happens when the write index is exactly MaxVertexCount
                // - 1, after which the batch goes on from (x, y) in a new primitive.
                if (_spritesBuffer.CurrentVertexIndex == _vertexBufferMax)
                {
                    this.End();

                    _spritesBuffer.End();
                    _spritesBuffer.Begin();

                    this.Begin(_sprite, x, y);
                }

                return this;
            }

            /// <summary>
            /// Each End also ends and restarts the sprites buffer right after queuing its
            /// primitive, so every batch is closed as soon as it finishes.
            /// </summary>
            public void End()
            {
                // The texture is fetched from the sprite at End and stored with the primitive.
                var shaderResourceView = _sprite.GetTexture();

                var drawingContext = new DrawingConstantsForShaders
                                         {
                                             ViewportHeight = (float)_dxRenderContext.ViewportSize.Height,
                                             ViewportWidth = (float)_dxRenderContext.ViewportSize.Width,
                                             SpriteOrPrimitiveWidth = (float) _width,
                                             SpriteOrPrimitiveHeight = (float) _height
                                         };

                _spritesBuffer.Primitives.Add(new PrimitiveInfo()
                                                      {                                                          
                                                          RenderingTechniqueIndex = RenderingTechniqueIndex2D.Render_Sprites, 
                                                          StartVertex = _startVertexIndex, 
                                                          VertexCount = _vertexCount, 
                                                          PrimitiveType = PrimitiveTopology.PointList, 
                                                          DrawingConstantsForShaders = drawingContext, 
                                                          ShaderResourceView = shaderResourceView
                                                      });

                _spritesBuffer.End();
                _spritesBuffer.Begin();
            }

            #region Implementation of IDisposable

            void IDisposable.Dispose()
            {
                End();
            }

            #endregion
        }


        struct SimpleVertex
        {
            private Vector3 m_Position;
            private uint m_Color;
            public SimpleVertex(float x, float y, float z, uint uiColor)
            {
                m_Position = new Vector3(x, y, z);
                m_Color = uiColor;
            }
        };

        #endregion

        #region Sprites

        #region Implementation of IRenderContext2D

        /// <summary>
        /// BeginScene and EndScene drive the renderer's Direct3D 9 device, which DrawText uses;
        /// they must surround DrawText calls.
        /// </summary>
        public void BeginScene()
        {
            Direct3D10Renderer.Instance._dx9Device.BeginScene();
        }

        public void EndScene()
        {
            Direct3D10Renderer.Instance._dx9Device.EndScene();
        }

        /// <summary>
        /// Draws 3D text through the Direct3D 9 device and default sprite, not through the Direct3D
        /// 10 buffers used by the other methods.
        /// </summary>
        public void DrawText(IFont3D font, string text, Vector3 location, Vector3 rotation, Color4 color)
        {
            var rotationQuat = Quaternion.RotationYawPitchRoll(rotation.X, rotation.Y, rotation.Z);
            // Rotating by pi about X flips the Y and Z axes before the affine transform, which
            // applies a scale of 1, the yaw-pitch-roll rotation and the translation to location.
            var worldMatrix = Matrix.RotationX((float)Math.PI ) *  Matrix.AffineTransformation(1.0f, rotationQuat, location);



            var device = Direct3D10Renderer.Instance._dx9Device;

            device.SetTransform(SharpDX.Direct3D9.TransformState.World, worldMatrix);

            var sprite = Direct3D10Renderer.Instance._defaultSprite;


            // ObjectSpace makes the sprite use the world transform set just above; AlphaBlend and
            // back-to-front depth sorting apply to the text quads.
            sprite.Begin(SharpDX.Direct3D9.SpriteFlags.AlphaBlend | SharpDX.Direct3D9.SpriteFlags.ObjectSpace |
                        SharpDX.Direct3D9.SpriteFlags.SortDepthBackToFront);

            // Channels are copied one by one from Color4 into a SharpDX.Color.
            font.RenderText(sprite, text, new SharpDX.Color(color.Red, color.Green, color.Blue, color.Alpha));

            sprite.End();

            
        }



        #region Implementation of IDisposable

        /// <summary>
        /// Ends every buffer in list order, lets the image take the finished frame through
        /// FillSource, then drops all buffer references.
        /// </summary>
        public override void Dispose()
        {
            WriteToDebug(">> Dispose()");
            try
            {
                foreach (var buff in _renderBuffers)
                    buff.End();

                if (_direct3D10Image != null)
                {
                    _direct3D10Image.FillSource();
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
            catch (Exception ex)
            {
                // Any exception is offered to the image's render-failed callback first; only when
                // there is no image or the callback returns false is it shown in a message box,
                // and nothing is rethrown.
                if (_direct3D10Image == null || !_direct3D10Image.HandleRenderFailedCallback(ex))
                {
                    MessageBox.Show(ex.ToString());
                }
            }

            WriteToDebug("<< Dispose()");
        }

        #endregion


        #endregion


        #endregion

        #region RenderingPrimitives

        #region Implementation of IRenderContext2D

        /// <summary>
        /// Like the overload below, but a change of pen alone also ends and restarts the current
        /// buffer, so consecutive ellipses with different pens start a new batch.
        /// </summary>
        private void CheckSubmitBuffer(Direct3D10RenderContextBuffer newBuffer, IPen2D pen)
        {
            if (!_bPrimitvesCachingEnabled)
            {
                if (_currContextBuffer != null)
                {
                    // ReferenceEquals compares instances: two equal-looking pens that are
                    // different objects still count as a change.
                    if (!ReferenceEquals(newBuffer, _currContextBuffer) ||
                        !ReferenceEquals(pen, _currPen))
                    {
                        _currContextBuffer.End();
                        _currContextBuffer.Begin();
                    }
                }

                _currContextBuffer = newBuffer;
                _currPen = pen;
            }
        }

        /// <summary>
        /// With caching off, switching to a different buffer ends and restarts the one used before,
        /// so its queued work is closed before another buffer receives any; the same buffer twice
        /// in a row does nothing.
        /// </summary>
        private void CheckSubmitBuffer(Direct3D10RenderContextBuffer newBuffer)
        {
            if (!_bPrimitvesCachingEnabled)
            {
                if (_currContextBuffer != null)
                {
                    if (!ReferenceEquals(newBuffer, _currContextBuffer))
                    {
                        _currContextBuffer.End();
                        _currContextBuffer.Begin();
                    }
                }

                _currContextBuffer = newBuffer;
            }
        }

        public override void DrawPixelsVertically(int x, int yStartBottom, int yEndTop, IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
        {
            this.CheckSubmitBuffer(_pixelsBuffer);

            _pixelsBuffer.DrawPixelsVertically(x, yStartBottom, yEndTop, pixelColorsArgb, opacity, yAxisIsFlipped);
        }

        /// <summary>
        /// Sprites capture the render context, the target image and the current frame index.
        /// </summary>
        public override ISprite2D CreateSprite(FrameworkElement fe)
        {

            return new DxSpriteFromFrameworkElement(this, fe, _direct3D10Image, _frameIndex);
        }

        


        public override ISprite2D CreateSprite(WriteableBitmap spriteContent)
        {
            return new DxSpriteFromBitmap(this, spriteContent, _direct3D10Image, _frameIndex);
        }

        public override void DrawEllipse(IPen2D strokePen, IBrush2D fillBrush, Point center, double width, double height)
        {
            // The pen-aware check is used because the ellipse buffer takes the stroke pen with
            // each call.
            this.CheckSubmitBuffer(_ellipsesBuffer, strokePen);
            _ellipsesBuffer.DrawEllipse(width, height, center, fillBrush, strokePen);
        }

        public override void DrawEllipses(IPen2D strokePen, IBrush2D fillBrush, IEnumerable<Point> centres, double width, double height)
        {
            this.CheckSubmitBuffer(_ellipsesBuffer, strokePen);
            // Width and height are narrowed to float here, while the single-ellipse overload
            // passes doubles.
            _ellipsesBuffer.DrawEllipses((float) width, (float) height, centres, fillBrush, strokePen);
        }

        public void RenderGammaSeriesFilledTriangles(List<Point> points, List<Point> gammaPoints, List<uint> colors)
        {
            // Both gamma-series methods share one buffer, so alternating between them does not
            // trigger a buffer switch.
            this.CheckSubmitBuffer(_gammaSeriesBuffer);
            _gammaSeriesBuffer.RenderGammaSeriesFilled(points, gammaPoints, colors);
        }

        public void RenderColorTriangles(List<Point> points, List<double> heights, List<uint> colors)
        {
            this.CheckSubmitBuffer(_gammaSeriesBuffer);
            _gammaSeriesBuffer.RenderColorTriangles(points, heights, colors);
        }

        

        public override IPathDrawingContext BeginLine(IPen2D pen, double startX, double startY)
        {
            // The pen must be a Pen2D; any other IPen2D throws InvalidCastException here.
            return new DxLineDrawingContext((Pen2D) pen, this, startX, startY);
        }

        public override IPathDrawingContext BeginPolygon(IBrush2D brush, double startX, double startY, double gradientRotationAngle = 0)
        {
            // GradientRotationAngle is assigned after the constructor has already run Begin; it is
            // only read at End, so the order is harmless.
            return new DxFillDrawingContext(brush, this, startX, startY)
                   {
                       GradientRotationAngle = gradientRotationAngle
                   };
        }

        public override IPathDrawingContext BeginSpriteBatch(ISprite2D sprite, double centerX, double centerY, double? width = null, double? height = null)
        {
            // Only DxSprite2D sprites are accepted; the cast throws for any other ISprite2D.
            return new DxSpriteDrawingContext((DxSprite2D) sprite, this, centerX, centerY, width, height);
        }

        #endregion

        #endregion
    }
}
