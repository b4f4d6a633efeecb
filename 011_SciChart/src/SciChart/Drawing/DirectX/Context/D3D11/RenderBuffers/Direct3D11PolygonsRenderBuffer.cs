/*
 * Turns 2D fills into triangle lists in a shared Direct3D 11 vertex buffer and records one
 * PrimitiveInfo per batch, holding the start vertex, vertex count, rendering technique, shader
 * constants and texture views. Each public method writes from _currentVertexIndex through
 * AddVertex, then adds the primitive to _primitives. Before writing, each method checks
 * VertexCountRemainingInBuffer and calls End then Begin when space is short. The two FillArea
 * overloads can span several buffers this way and emit one primitive per batch. Solid color
 * brushes pass their color through the constants, and texture brushes pass a shader resource view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using SciChart.Drawing.Common;
using SciChart.Drawing.DirectX.Engine2D.Drawables;
using SciChart.Drawing.DirectX.Engine2D.Tess;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

namespace SciChart.Drawing.DirectX.Context.D3D11.RenderBuffers
{
    /// <summary>
    /// Relies on base members _primitives, _currentVertexIndex, _vertexBufferStream, AddVertex,
    /// Begin, End and ViewportSize, so every method here must run on the same render thread as the
    /// base buffer's Begin and End cycle.
    /// </summary>
    class Direct3D11PolygonsRenderBuffer : Direct3D11RenderContextBuffer
    {
        /// <summary>
        /// The constructor does not assign this field, so it holds its default of 0 whenever it is
        /// passed to TextureBrush.GetTexture.
        /// </summary>
        private readonly int _frameIndex;

        /// <summary>
        /// Forwards the buffer size, device and effect unchanged to the base class.
        /// </summary>
        public Direct3D11PolygonsRenderBuffer(int iMemoryREquired, Device device, Effect effect) 
            : base(iMemoryREquired, device, effect)
        {
        }

        /// <summary>
        /// Draws rectangle with applied shader, which replaces color and alpha with corresponding contour value
        /// </summary>
        /// <param name="colorTexture">Texture with color spectrum</param>
        /// <param name="heightsTexture">Texture with values</param>
        /// <param name="viewportRect">Rectangle of shape</param>
        /// <param name="color">Color of borders</param>
        /// <param name="fillColor">Color of fill of the shape</param>
        /// <param name="thickness">Thickness of contour</param>
        /// <param name="interval">Interval with which to draw contours</param>
        /// <param name="offset">Contour offset</param>
        /// <param name="zmin">Min Z</param>
        /// <param name="zmax">Max Z</param>
        public void DrawHeightmapContoursRectangle(ITexture2D colorTexture, ITexture2D heightsTexture, Rect viewportRect, int color, int fillColor, float thickness, float interval, float offset, float zmin, float zmax)
        {
            // With a WPF Rect, Bottom is Y + Height and Top is Y, so bottom is never above top in
            // value; Rect(10, 20, 100, 50) gives left 10, right 110, top 20, bottom 70.
            float left = (float)viewportRect.Left;
            float right = (float)viewportRect.Right;
            float bottom = (float)viewportRect.Bottom;
            float top = (float)viewportRect.Top;

            // A rectangle needs six vertices for two triangles, and a buffer with exactly six
            // slots left is also flushed, because the test uses less-or-equal.
            if (VertexCountRemainingInBuffer <= 6)
            {
                End();
                Begin();
            }

            var drawingConstants = new Engine2D.Data.DrawingConstantsForShaders
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width
            };

            // Unpacks the packed int into separate byte channels, which are scaled to the 0..1
            // range below.
            var c = new SharpDX.Color(color);

            // Stores the heights texture size and its reciprocal, the step from one texel to the
            // next; a 256 by 128 texture gives (256, 128, 0.00390625, 0.0078125).
            float w = heightsTexture.Width;
            float h = heightsTexture.Height;
            var textureParams = new SharpDX.Vector4(w, h, 1f / w, 1f / h);

            drawingConstants.PrimitiveLeft = left;
            // The primitive origin is the bottom value and the height is top minus bottom, so for
            // the Rect(10, 20, 100, 50) example the height is 20 - 70 = -50.
            drawingConstants.PrimitiveTop = bottom;
            drawingConstants.SpriteOrPrimitiveWidth = right - left;
            drawingConstants.SpriteOrPrimitiveHeight = top - bottom;
            // Uses the same Math.PI marker value that FillPolygon writes into this field.
            drawingConstants.HalfOfThickness = (float)Math.PI;
            // Channels are stored in B, G, R order here, while the brush-based methods below store
            // R, G, B.
            drawingConstants.Color = new SharpDX.Vector4(c.B / 255f, c.G / 255f, c.R / 255f, Math.Min(c.A / 255f, 1f));
            // The interval is passed as its reciprocal, so an interval of 0.5 becomes 2; an
            // interval of 0 gives float infinity rather than an exception.
            drawingConstants.ContourParams = new SharpDX.Vector4(thickness, 1f / interval, offset, 0);
            drawingConstants.ContourParamsB = new SharpDX.Vector4(zmin, zmax, 0, 0);
            drawingConstants.TextureParams = textureParams;

            // Captured before any vertex is added, so the primitive covers exactly the six
            // vertices written next.
            int startVertex = _currentVertexIndex;

            // The two triangles share the diagonal from (right, bottom) to (left, top) and
            // together cover the whole rectangle.
            AddVertex(left, bottom);
            AddVertex(right, bottom);
            AddVertex(left, top);

            AddVertex(left, top);
            AddVertex(right, bottom);
            AddVertex(right, top);

            // A null color texture is allowed and yields no color view, but the heights texture is
            // cast unchecked and must be a DxTexture2D.
            var resource = colorTexture == null ? null : ((Rendering.DxTexture2D)colorTexture).AsShaderResourceView();

            _primitives.Add(new PrimitiveInfo
            {
                RenderingTechniqueIndex = RenderingTechniqueIndex2D.Render_TriangleListHeightmapContours,
                PrimitiveType = PrimitiveTopology.TriangleList,
                StartVertex = startVertex,
                VertexCount = 6,
                DrawingConstantsForShaders = drawingConstants,
                ShaderResourceView = resource,
                HeightsMapResourceView = ((Rendering.DxTexture2D)heightsTexture).AsShaderResourceView(),
            });
        }

        /// <summary>
        /// Only a DxTexture2D is accepted, because its shader resource view is taken below; any
        /// other texture type throws ArgumentException.
        /// </summary>
        public void FillTexturedRectangle(ITexture2D texture, Rect viewportRect, bool useLinearTextureFiltering)
        {
            if (!(texture is Rendering.DxTexture2D))
            {
                throw new ArgumentException();
            }
            float left = (float)viewportRect.Left;
            float right = (float)viewportRect.Right;
            float bottom = (float)viewportRect.Bottom;
            float top = (float)viewportRect.Top;

            // Flushes first so that all six vertices land in one buffer and one primitive.
            if (VertexCountRemainingInBuffer <= 6)
            {
                End();
                Begin();
            }

            var drawingConstants = new Engine2D.Data.DrawingConstantsForShaders
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width
            };

            drawingConstants.PrimitiveLeft = left;
            drawingConstants.PrimitiveTop = bottom;
            drawingConstants.SpriteOrPrimitiveWidth = right - left;
            drawingConstants.SpriteOrPrimitiveHeight = top - bottom;
            // Sets the same Math.PI marker as the contour and polygon paths; no color constant is
            // set, because the texture supplies the pixels.
            drawingConstants.HalfOfThickness = (float)Math.PI;

            int startVertex = _currentVertexIndex;

            AddVertex(left, bottom);
            AddVertex(right, bottom);
            AddVertex(left, top);

            AddVertex(left, top);
            AddVertex(right, bottom);
            AddVertex(right, top);

            // The flag chooses only between the linear-filter and point-filter techniques; the
            // geometry is the same for both.
            _primitives.Add(new PrimitiveInfo
            {
                RenderingTechniqueIndex = useLinearTextureFiltering 
                ? RenderingTechniqueIndex2D.Render_TriangleListLinearFilter
                : RenderingTechniqueIndex2D.Render_TriangleListPointFilter, 
                PrimitiveType = PrimitiveTopology.TriangleList, 
                StartVertex = startVertex, 
                VertexCount = 6, 
                DrawingConstantsForShaders = drawingConstants, 
                ShaderResourceView = ((Rendering.DxTexture2D) texture).AsShaderResourceView()
            });
        }

        /// <summary>
        /// Fills the axis-aligned box spanned by two corner points with a solid color brush or
        /// texture brush; any other brush type throws ArgumentException.
        /// </summary>
        public void FillRectangle(
            IBrush2D brush, 
            Point pt1, 
            Point pt2, 
            double gradientRotationAngle)
        {
            if (!(brush is Rendering.DxSolidColorBrush2D || brush is Rendering.TextureBrush))
            {
                throw new ArgumentException();
            }

            // Sorts the corners so that the order of pt1 and pt2 does not matter: bottom takes the
            // smaller Y and top the larger.
            var left = (float)Math.Min(pt1.X, pt2.X);
            var right = (float)Math.Max(pt1.X, pt2.X);
            var bottom = (float)Math.Min(pt1.Y, pt2.Y);
            var top = (float)Math.Max(pt1.Y, pt2.Y);

            // Only an angle of exactly 0 swaps the sides, leaving left greater than right; pt1
            // (10, 5) and pt2 (30, 25) then give left 30, right 10 and a width of -20, which also
            // flips the winding of both triangles.
            if (gradientRotationAngle == 0)
            {
                var t = left;
                left = right;
                right = t;
            }

            if (VertexCountRemainingInBuffer <= 6)
            {
                End();
                Begin();
            }

            var drawingConstants = new Engine2D.Data.DrawingConstantsForShaders
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width
            };

            // Alpha is the smaller of the color's own alpha and the brush opacity, so A = 255 with
            // Opacity 0.5 gives 0.5.
            if (brush is Rendering.DxSolidColorBrush2D)
            {
                var c = ((Rendering.DxSolidColorBrush2D)brush).Color;
                drawingConstants.Color = new SharpDX.Vector4(c.R / 255f, c.G / 255f, c.B / 255f,
                    Math.Min(c.A / 255f, (float) ((Rendering.DxSolidColorBrush2D)brush).Opacity));
            }

            // Only absolute-mapped texture brushes receive the primitive bounds and angle in the
            // constants; solid and relative brushes leave them at their defaults.
            if (brush is Rendering.TextureBrush && ((Rendering.TextureBrush)brush).MappingMode == TextureMappingMode.Absolute)
            {
                drawingConstants.PrimitiveLeft = left;
                drawingConstants.PrimitiveTop = bottom;
                drawingConstants.SpriteOrPrimitiveWidth = right - left;
                drawingConstants.SpriteOrPrimitiveHeight = top - bottom;
                drawingConstants.HalfOfThickness = (float)gradientRotationAngle;
            }

            int startVertex = _currentVertexIndex;

            AddVertex(left, bottom);
            AddVertex(right, bottom);
            AddVertex(left, top);

            AddVertex(left, top);
            AddVertex(right, bottom);
            AddVertex(right, top);            

            // Solid brushes use the solid-color technique, and texture brushes use the relative or
            // absolute technique that matches their MappingMode; the texture here is always
            // requested with angle 0.
            _primitives.Add(new PrimitiveInfo
            {
                RenderingTechniqueIndex = brush is Rendering.DxSolidColorBrush2D 
                    ? RenderingTechniqueIndex2D.Render_TriangleListSolidColor
                    : ((Rendering.TextureBrush) brush).MappingMode == TextureMappingMode.Relative 
                        ? RenderingTechniqueIndex2D.Render_TriangleListRelative
                        : RenderingTechniqueIndex2D.Render_TriangleListAbsolute, 
                PrimitiveType = PrimitiveTopology.TriangleList, 
                StartVertex = startVertex, 
                VertexCount = 6, 
                DrawingConstantsForShaders = drawingConstants,
                ShaderResourceView = brush is Rendering.TextureBrush ? ((Rendering.TextureBrush)brush).GetTexture(ViewportSize, _frameIndex, 0) : null
            });
        }

        /// <summary>
        /// Fills an arbitrary outline by tessellating it into triangles; the brush type is checked
        /// first, then the vertex stream.
        /// </summary>
        public void FillPolygon(IBrush2D brush, IEnumerable<Point> points, double gradientRotationAngle = 0)
        {
            if (!(brush is Rendering.DxSolidColorBrush2D || brush is Rendering.TextureBrush))
            {
                throw new ArgumentException();
            }

            // Throws when no vertex stream is set, before any vertices are written.
            if (_vertexBufferStream == null)
            {
                throw new InvalidOperationException();
            }

            var drawingConstants = new Engine2D.Data.DrawingConstantsForShaders
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width,
                HalfOfThickness = (float)Math.PI // to indicate if we are in relative encoding mode
            };

            if (brush is Rendering.DxSolidColorBrush2D)
            {
                var c = ((Rendering.DxSolidColorBrush2D)brush).Color;
                drawingConstants.Color = new SharpDX.Vector4(c.R / 255f, c.G / 255f, c.B / 255f,
                    Math.Min(c.A / 255f, (float) ((Rendering.DxSolidColorBrush2D)brush).Opacity));
            }

            // Enumerates the points once into a list, so that the count check and the contour copy
            // read the same data.
            var pointsList = points.ToList();
            // Three or more points are tessellated, as fewer form no triangle.
            if (pointsList.Count < 3)
            {
                return; // not enough points to draw polygon
            }

            // The contour is copied into the tessellator with Z fixed at 0, because the fill is
            // flat 2D.
            var tess = new Tess();
            var contourPoints = new ContourVertex[pointsList.Count];
            for (int i = 0; i < pointsList.Count; i++)
            {
                contourPoints[i] = new ContourVertex();
                contourPoints[i].Position = new Vec3();
                contourPoints[i].Position.X = (float)pointsList[i].X;
                contourPoints[i].Position.Y = (float)pointsList[i].Y;
                contourPoints[i].Position.Z = 0;
            }

            tess.AddContour(contourPoints);
            tess.Tessellate(WindingRule.NonZero, ElementType.Polygons, 3); // 3 to allow tessellator to create triangles instead of polygon

            // Elements holds three vertex indices per triangle, so a result of 4 triangles needs
            // 12 vertices.
            int vertexCountRequired = tess.ElementCount * 3;
            // The whole polygon is kept in one buffer: the buffer flushes when the polygon does
            // not fit, and the polygon is not split across buffers.
            if (VertexCountRemainingInBuffer < vertexCountRequired)
            {
                End();
                Begin();
            }

            int startVertex = _currentVertexIndex;

            // Expands the indexed triangles into plain vertices, copying a shared tessellator
            // vertex once for each triangle that uses it.
            for (int i = 0; i < vertexCountRequired; i++)
            {
                var vertexIndex = tess.Elements[i];
                AddVertex(tess.Vertices[vertexIndex].Position.X, tess.Vertices[vertexIndex].Position.Y);
            }

            // Unlike FillRectangle, texture brushes always use the relative technique here, and
            // the rotation angle is passed to GetTexture.
            _primitives.Add(new PrimitiveInfo
            {
                RenderingTechniqueIndex = brush is Rendering.DxSolidColorBrush2D 
                    ? RenderingTechniqueIndex2D.Render_TriangleListSolidColor
                    : RenderingTechniqueIndex2D.Render_TriangleListRelative, 
                PrimitiveType = PrimitiveTopology.TriangleList,
                StartVertex = startVertex, 
                VertexCount = vertexCountRequired, 
                DrawingConstantsForShaders = drawingConstants,
                ShaderResourceView = brush is Rendering.TextureBrush ? ((Rendering.TextureBrush)brush).GetTexture(ViewportSize, _frameIndex, gradientRotationAngle) : null
            });
        }

        /// <summary>
        /// Fills the region between a polyline sorted by X and the horizontal line y = zeroLine,
        /// writing two triangles for each segment between neighboring points.
        /// </summary>
        public void FillArea(
            IBrush2D brush,
            IEnumerable<Point> points, 
            double zeroLine, 
            double gradientRotationAngle, 
            bool isVerticalChart)
        {
            if (!(brush is Rendering.DxSolidColorBrush2D || brush is Rendering.TextureBrush))
            {
                throw new ArgumentException();
            }

            if (_vertexBufferStream == null)
            {
                throw new InvalidOperationException();
            }

            var drawingConstants = new Engine2D.Data.DrawingConstantsForShaders
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width
            };

            if (brush is Rendering.DxSolidColorBrush2D)
            {
                var c = ((Rendering.DxSolidColorBrush2D)brush).Color;
                drawingConstants.Color = new SharpDX.Vector4(c.R / 255f, c.G / 255f, c.B / 255f,
                    Math.Min(c.A / 255f, (float)((Rendering.DxSolidColorBrush2D)brush).Opacity));
            }

            // The points are read lazily, one at a time, so the walk can stop at a full buffer and
            // resume later without enumerating the sequence again.
            var e = points.GetEnumerator();
            // Stays null until the first point is read; the first point only seeds prevPoint and
            // adds no vertices.
            Point? prevPoint = null;
            // When true, the inner loop reuses e.Current instead of advancing, so the point that
            // met a full buffer is not lost.
            var resume = false;
            while (true)
            {
                var leftOfBuffer = false;
                // Each pass of the outer loop is one batch, and its primitive starts at the
                // current write position of the buffer.
                var startVertex = _currentVertexIndex;
                int vertexCount = 0;
                while (resume || e.MoveNext())
                {
                    resume = false;
                    var point = e.Current;
                    if (prevPoint != null)
                    {
                        // The full-buffer check comes before the point is consumed as prevPoint.
                        // The break leaves prevPoint on the previous point, and the current point
                        // is taken again in the next buffer.
                        if (VertexCountRemainingInBuffer <= 6)
                        {
                            leftOfBuffer = true;
                            resume = true;
                            break;
                        }

                        // Points must not decrease in X; equal X values are accepted.
                        if (point.X < prevPoint.Value.X)
                        {
                            throw new ArgumentException("points in enumeration must be sorted by X");
                        }

                        // Both ends of the segment are below the zero line, so the quad between
                        // the segment and the zero line is written as two triangles.
                        if (point.Y < zeroLine && prevPoint.Value.Y < zeroLine)
                        {
                            AddVertex(prevPoint.Value);
                            AddVertex(point);
                            
                            AddVertex((float) point.X, (float) zeroLine);
                            AddVertex((float)prevPoint.Value.X, (float)prevPoint.Value.Y);
                            AddVertex((float) point.X, (float) zeroLine);
                            AddVertex((float) prevPoint.Value.X, (float) zeroLine);
                            vertexCount += 6;
                        }
                        else
                        if (point.Y >= zeroLine && prevPoint.Value.Y < zeroLine)
                        {
                            // The segment crosses upward, so X is interpolated at the zero line;
                            // prev (0, 0), point (10, 20) and zeroLine 5 give 0 + 10 * 5 / 20 =
                            // 2.5. The divisor is always positive in this branch, because point.Y
                            // >= zeroLine > prev.Y.
                            var startAreaAt = prevPoint.Value.X + (point.X - prevPoint.Value.X) * (zeroLine - prevPoint.Value.Y) / (point.Y - prevPoint.Value.Y);

                            // One triangle fills the part below the crossing and the other fills
                            // the part above it.
                            AddVertex(prevPoint.Value);
                            AddVertex(startAreaAt, zeroLine);
                            AddVertex(prevPoint.Value.X, zeroLine);

                            AddVertex(startAreaAt, zeroLine);
                            AddVertex(point.X, zeroLine);
                            AddVertex(point.X, point.Y);

                            vertexCount += 6;

                        }
                        else
                        if (point.Y >= zeroLine && prevPoint.Value.Y >= zeroLine)
                        {
                            // Both ends are on or above the zero line, so the quad down to the
                            // zero line is written as two triangles.
                            AddVertex(prevPoint.Value.X, zeroLine);
                            AddVertex(point);
                            AddVertex(prevPoint.Value);
                            
                            AddVertex(prevPoint.Value.X, zeroLine);
                            AddVertex(point.X, zeroLine);
                            AddVertex(point);
                            vertexCount += 6;
                        }
                        else
                        {
                            // The segment crosses downward; prev (0, 20), point (10, 0) and
                            // zeroLine 5 give 0 + 10 * 15 / 20 = 7.5. The divisor is positive
                            // because prev.Y >= zeroLine > point.Y.
                            var finishAreaAt = prevPoint.Value.X +
                                               (point.X - prevPoint.Value.X)*(prevPoint.Value.Y - zeroLine)/
                                               (prevPoint.Value.Y - point.Y);

                            AddVertex(prevPoint.Value.X, zeroLine);
                            AddVertex(finishAreaAt, zeroLine);
                            AddVertex(prevPoint.Value);

                            AddVertex(finishAreaAt, zeroLine);
                            AddVertex(point);
                            AddVertex(point.X, zeroLine);
                            vertexCount += 6;
                        }
                    }
                    // Advances only after the segment is written, so a break above leaves
                    // prevPoint on the last point that was drawn.
                    prevPoint = point;
                }

                // A batch that wrote no vertices, such as an empty sequence or a single point,
                // adds no primitive.
                if (vertexCount != 0)
                {
                    _primitives.Add(new PrimitiveInfo
                    {
                        RenderingTechniqueIndex = brush is Rendering.DxSolidColorBrush2D
                            ? RenderingTechniqueIndex2D.Render_TriangleListSolidColor
                            : RenderingTechniqueIndex2D.Render_TriangleListRelative,
                        PrimitiveType = PrimitiveTopology.TriangleList,
                        StartVertex = startVertex,
                        VertexCount = vertexCount,
                        DrawingConstantsForShaders = drawingConstants,
                        ShaderResourceView =
                            brush is Rendering.TextureBrush
                                ? ((Rendering.TextureBrush)brush).GetTexture(ViewportSize, _frameIndex, 0)
                                : null
                    });
                }

                // The walk ends when the enumerator runs out; only a full-buffer break starts
                // another batch.
                if (!leftOfBuffer)
                {
                    break;
                }

                // Flushes the filled buffer and starts a new one; the segment that did not fit is
                // then drawn first in the new batch, from the carried-over prevPoint.
                End();
                Begin();
            }
        }


        /// <summary>
        /// Fills a band described by pairs of points, joining each pair to the next one as a quad
        /// of two triangles; no X ordering is checked here.
        /// </summary>
        public void FillArea(
            IBrush2D brush,
            IEnumerable<Tuple<Point, Point>> points,
            double gradientRotationAngle = 0, 
            bool isVerticalChart = false)
        {
            if (!(brush is Rendering.DxSolidColorBrush2D || brush is Rendering.TextureBrush))
            {
                throw new ArgumentException();
            }

            if (_vertexBufferStream == null)
            {
                throw new InvalidOperationException();
            }

            var drawingConstants = new Engine2D.Data.DrawingConstantsForShaders
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width
            };

            if (brush is Rendering.DxSolidColorBrush2D)
            {
                var c = ((Rendering.DxSolidColorBrush2D)brush).Color;
                drawingConstants.Color = new SharpDX.Vector4(c.R / 255f, c.G / 255f, c.B / 255f,
                    Math.Min(c.A / 255f, (float)((Rendering.DxSolidColorBrush2D)brush).Opacity));
            }

            var e = points.GetEnumerator();
            // Holds the previous pair; the first pair only seeds it.
            Tuple<Point, Point> prevPoint = null;
            // Works like the flag in the zero-line overload: the pair that met a full buffer is
            // read again after the flush.
            var resume = false;
            while (true)
            {
                var leftOfBuffer = false;
                var startVertex = _currentVertexIndex;
                int vertexCount = 0;
                while (resume || e.MoveNext())
                {
                    resume = false;
                    var point = e.Current;
                    if (prevPoint != null)
                    {
                        // The same six-vertex space check is made before each quad, so a quad is
                        // never split between buffers.
                        if (VertexCountRemainingInBuffer <= 6)
                        {
                            leftOfBuffer = true;
                            resume = true;
                            break;
                        }

                        // The first triangle joins the previous pair to the current pair's first
                        // point, and the second triangle joins the current pair back to the
                        // previous pair's second point.
                        AddVertex(prevPoint.Item1.X, prevPoint.Item1.Y);
                        AddVertex(prevPoint.Item2.X, prevPoint.Item2.Y);
                        AddVertex(point.Item1.X, point.Item1.Y);

                        AddVertex(point.Item1.X, point.Item1.Y);
                        AddVertex(point.Item2.X, point.Item2.Y);
                        AddVertex(prevPoint.Item2.X, prevPoint.Item2.Y);
                        vertexCount += 6;
                    }
                    // Kept after each pair, so the quad that spans a flush joins the last drawn
                    // pair to the one that is resumed.
                    prevPoint = point;
                }
                if (vertexCount != 0)
                {
                    // Unlike the zero-line overload, this overload passes the rotation angle to
                    // GetTexture.
                    _primitives.Add(new PrimitiveInfo
                    {
                        RenderingTechniqueIndex = brush is Rendering.DxSolidColorBrush2D
                            ? RenderingTechniqueIndex2D.Render_TriangleListSolidColor
                            : RenderingTechniqueIndex2D.Render_TriangleListRelative,
                        PrimitiveType = PrimitiveTopology.TriangleList,
                        StartVertex = startVertex,
                        VertexCount = vertexCount,
                        DrawingConstantsForShaders = drawingConstants,
                        ShaderResourceView =
                            brush is Rendering.TextureBrush
                                ? ((Rendering.TextureBrush)brush).GetTexture(ViewportSize, _frameIndex, gradientRotationAngle)
                                : null
                    });
                }

                if (!leftOfBuffer)
                {
                    break;
                }

                // Flushes and restarts the buffer, then the loop resumes with the pending pair.
                End();
                Begin();
            }
        }
    }
}
