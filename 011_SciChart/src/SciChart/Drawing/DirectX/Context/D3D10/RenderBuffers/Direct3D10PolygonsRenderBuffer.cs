/*
 * Turns fill requests into triangle-list vertices written into the inherited mapped vertex buffer:
 * rectangles, arbitrary polygons, the area between a polyline sorted by X and a horizontal zero
 * line, and bands between consecutive edge pairs. Each method queues one PrimitiveInfo per run of
 * vertices, carrying the shader constants, technique and optional texture that run needs. Every
 * method first rejects brushes other than DxSolidColorBrush2D and TextureBrush, then packs the
 * viewport size and any solid colour into DrawingConstantsForShaders, then writes vertices through
 * AddVertex. When room runs short they call End, which draws everything queued so far, then Begin,
 * which remaps an empty buffer, so one long fill can span several flushes. The actual drawing
 * happens in the base class's End.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using SciChart.Drawing.Common;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Drawables;
using SciChart.Drawing.DirectX.Engine2D.Tess;
using SciChart.Drawing.DirectX.Rendering;

using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D10;

using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using Point = System.Windows.Point;

namespace SciChart.Drawing.DirectX.Context.D3D10.RenderBuffers
{
    /// <summary>
    /// Responsible for storing vertex buffers for batched rendering of large number of lines/linestrips, 
    /// polygons/fills. The buffer must be Initialized before first render
    /// </summary>
    internal class Direct3D10PolygonsRenderBuffer : Direct3D10RenderContextBuffer
    {
        /// <summary>
        /// Passed as the frame argument to TextureBrush.GetTexture by every fill method.
        /// </summary>
        private readonly int _frameIndex;

        /// <summary>
        /// Forwards the buffer size in bytes, the device and the effect to the base constructor,
        /// which creates the dynamic vertex buffer and the input layout.
        /// </summary>
        public Direct3D10PolygonsRenderBuffer(int iMemoryREquired, Device device, Effect effect)
            : base(iMemoryREquired, device, effect)
        {
        }

        #region Polygons

        public void FillRectangle(IBrush2D brush, Point pt1, Point pt2, double gradientRotationAngle)
        {
            // Only solid colour and texture brushes map to a rendering technique below, so any
            // other brush type is rejected before anything is written.
            if (!(brush is DxSolidColorBrush2D || brush is TextureBrush)) throw new ArgumentException();

            // Normalises the two corners so pt1 and pt2 may be given in any order; for (10,5) and
            // (2,20) this yields left 2, right 10, top 5, bottom 20.
            var left = (float)Math.Min(pt1.X, pt2.X);
            var right = (float)Math.Max(pt1.X, pt2.X);
            var top = (float)Math.Min(pt1.Y, pt2.Y);
            var bottom = (float)Math.Max(pt1.Y, pt2.Y);

            if (gradientRotationAngle == 0)
            {
                var tmp2 = left;
                left = right;
                right = tmp2;
            }

            // The rectangle needs six vertices. When six or fewer slots remain, End draws the
            // queued primitives and Begin remaps an empty buffer with the index back at zero, so
            // the quad is never split across two mappings.
            if (VertexCountRemainingInBuffer <= 6)
            {
                End();
                Begin();
            }

            // Per-primitive constant block; every block built in this class carries the viewport
            // size.
            var cbs = new DrawingConstantsForShaders
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width,
            };

            if (brush is DxSolidColorBrush2D)
            {
                Color c = ((DxSolidColorBrush2D)brush).Color;
                // Channels are scaled from 0-255 to 0-1, and alpha is the smaller of the colour's
                // own alpha and the brush opacity. For example, A=255 with Opacity 0.4 gives 0.4,
                // while A=51 (0.2) with Opacity 0.8 gives 0.2.
                cbs.Color = new Vector4(c.R / 255f, c.G / 255f, c.B / 255f,
                                         Math.Min(c.A / 255f, (float)((DxSolidColorBrush2D)brush).Opacity));
            }

            // The rectangle bounds go to the shader only for per-primitive texture mapping, and in
            // that case the gradient angle travels in the HalfOfThickness field.
            if (brush is TextureBrush && ((TextureBrush)brush).MappingMode == TextureMappingMode.PerPrimitivePosition)
            {
                cbs.PrimitiveLeft = left;
                cbs.PrimitiveTop = top;
                cbs.SpriteOrPrimitiveWidth = right - left;
                cbs.SpriteOrPrimitiveHeight = bottom - top;
                cbs.HalfOfThickness = (float)gradientRotationAngle;
            }

            // Read after any flush, so StartVertex points at the first of the six vertices in the
            // current mapping.
            var primitiveStartIndex = CurrentVertexIndex;
            // Two triangles share the top-right to bottom-left diagonal:
            // (left,top),(right,top),(left,bottom) and then
            // (left,bottom),(right,top),(right,bottom).
            this.AddVertex(left, top);
            this.AddVertex(right, top);
            this.AddVertex(left, bottom);
            this.AddVertex(left, bottom);
            this.AddVertex(right, top);
            this.AddVertex(right, bottom);

            // A solid brush uses fillColor, a TextureBrush in PerSpritePosition mode uses
            // fillSprite, and any other TextureBrush mode uses fillSpritePerPrimitive. The texture
            // view is fetched only for a TextureBrush, with angle 0.
            _primitives.Add(new PrimitiveInfo
            {
                RenderingTechniqueIndex = brush is DxSolidColorBrush2D ? RenderingTechniqueIndex2D.fillColor :
                                            ((TextureBrush)brush).MappingMode == TextureMappingMode.PerSpritePosition ? RenderingTechniqueIndex2D.fillSprite :
                                                                               RenderingTechniqueIndex2D.fillSpritePerPrimitive,
                PrimitiveType = PrimitiveTopology.TriangleList,
                StartVertex = primitiveStartIndex,
                VertexCount = 6,
                DrawingConstantsForShaders = cbs,
                ShaderResourceView = brush is TextureBrush ? ((TextureBrush)brush).GetTexture(ViewportSize, _frameIndex, 0) : null
            });
        }

        public void FillPolygon(IBrush2D brush, IEnumerable<Point> points, double gradientRotationAngle)
        {
            if (!(brush is DxSolidColorBrush2D || brush is TextureBrush)) throw new ArgumentException();

            // Requires an open mapping from Begin; without one the call throws before any
            // tessellation is done.
            if (_vertexBufferStream == null)
            {
                throw new InvalidOperationException();
            }

            // HalfOfThickness is set to PI here, unlike the FillArea overloads, which leave it at
            // its default.
            var contourStationaryData = new DrawingConstantsForShaders()
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width,
                HalfOfThickness = (float)Math.PI
            };

            if (brush is DxSolidColorBrush2D)
            {
                Color c = ((DxSolidColorBrush2D)brush).Color;
                contourStationaryData.Color = new Vector4(c.R / 255f, c.G / 255f, c.B / 255f,
                                         Math.Min(c.A / 255f, (float)((DxSolidColorBrush2D)brush).Opacity));
            }

            // The points are enumerated once into a list so they can be counted and indexed.
            List<Point> ps = points.ToList();

            // Returns without drawing when there are fewer than three points, as no triangle can
            // be formed.
            if (ps.Count < 3)
            {
                return;
            }

            // The outline is handed to the tessellator as a single contour with Z fixed at 0. The
            // non-zero winding rule decides which regions are inside, and polygon output of size 3
            // yields triangles.
            Tess tess = new Tess();
            ContourVertex[] verts = new ContourVertex[ps.Count];
            for (int j = 0; j < ps.Count; j++)
            {
                verts[j] = new ContourVertex();
                verts[j].Position = new Vec3();
                verts[j].Position.X = (float)ps[j].X;
                verts[j].Position.Y = (float)ps[j].Y;
                verts[j].Position.Z = 0f;
            }
            tess.AddContour(verts);
            tess.Tessellate(WindingRule.NonZero, ElementType.Polygons, 3);

            // Each element is one triangle of three indices into tess.Vertices, so 4 triangles
            // need 12 vertices.
            var totalVerticesToBeRendered = tess.ElementCount * 3;
            // Flushes when the triangles do not fit, so all of this polygon's vertices land in one
            // contiguous run and form a single primitive.
            if (VertexCountRemainingInBuffer < totalVerticesToBeRendered)
            {
                End();
                Begin();
            }

            var primitiveStartIndex = CurrentVertexIndex;

            // Indices are expanded into plain vertices because primitives are drawn unindexed, so
            // a vertex shared by two triangles is written twice.
            for (int i = 0; i < totalVerticesToBeRendered; i++)
            {
                int index = tess.Elements[i];
                this.AddVertex(tess.Vertices[index].Position.X, tess.Vertices[index].Position.Y);
            }

            // A solid brush uses fillColor and any texture brush uses fillSprite here. The
            // gradient angle is passed to GetTexture rather than stored in the constants.
            _primitives.Add(new PrimitiveInfo
            {
                RenderingTechniqueIndex = brush is DxSolidColorBrush2D ? RenderingTechniqueIndex2D.fillColor : RenderingTechniqueIndex2D.fillSprite,
                PrimitiveType = PrimitiveTopology.TriangleList,
                StartVertex = primitiveStartIndex,
                VertexCount = totalVerticesToBeRendered,
                DrawingConstantsForShaders = contourStationaryData,
                ShaderResourceView = brush is TextureBrush ? ((TextureBrush)brush).GetTexture(ViewportSize, _frameIndex, gradientRotationAngle) : null
            });

        }
        #endregion

        #region FillArea

        /// <summary>
        /// Fills the region between a polyline sorted by X and the horizontal line y = zeroLine,
        /// writing two triangles per segment. Where a segment crosses zeroLine it is split at the
        /// crossing, so each side is filled up to the line.
        /// </summary>
        public void FillArea(IBrush2D brush, IEnumerable<Point> points, double zeroLine, double gradientRotationAngle, bool isVerticalChart)
        {
            if (!(brush is DxSolidColorBrush2D || brush is TextureBrush)) throw new ArgumentException();

            // Requires an open mapping from Begin, as in FillPolygon.
            if (_vertexBufferStream == null)
            {
                throw new InvalidOperationException();
            }

            var contourStationaryData = new DrawingConstantsForShaders
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width
            };

            if (brush is DxSolidColorBrush2D)
            {
                Color c = ((DxSolidColorBrush2D)brush).Color;
                contourStationaryData.Color = new Vector4(c.R / 255f, c.G / 255f, c.B / 255f,
                                         Math.Min(c.A / 255f, (float)((DxSolidColorBrush2D)brush).Opacity));
            }

            // One enumerator is shared by every pass of the outer loop, so after a flush the
            // points continue from where they stopped instead of restarting.
            var enumerator = points.GetEnumerator();

            // prev holds the last point read and survives flushes, so the segment interrupted by a
            // flush is rebuilt whole in the next buffer. resume makes the inner loop reuse
            // enumerator.Current instead of advancing.
            Point? prev = null;
            var resume = false;
            // Each pass of the outer loop fills one contiguous run of vertices in the current
            // mapping and queues that run as one primitive.
            while (true)
            {
                bool flushBuffer = false;

                // Read at the start of each pass, so after a flush it is 0 again.
                var primitiveStartIndex = CurrentVertexIndex;

                var totalVerticesToBeRendered = 0;
                while (resume || enumerator.MoveNext())
                {
                    resume = false;
                    // The first point only becomes prev, so a sequence of 0 or 1 points writes
                    // nothing and queues no primitive.
                    var cur = enumerator.Current;

                    if (prev != null)
                    {
                        // A flush is requested before writing a segment, so its current point is
                        // replayed after Begin.
                        if (VertexCountRemainingInBuffer <= 6)
                        {
                            flushBuffer = true;
                            resume = true;
                            break;
                        }

                        // Order is checked per segment, so an unsorted point throws only after the
                        // earlier segments have been written, and possibly drawn by a flush.
                        if (cur.X < prev.Value.X)
                        {
                            throw new ArgumentException("points in enumeration must be sorted by X");
                        }

                        // When both ends have Y below zeroLine, the quad between the segment and
                        // the line is written as triangles (prev, cur, cur on the line) and (prev,
                        // cur on the line, prev on the line).
                        if (cur.Y < zeroLine && prev.Value.Y < zeroLine)
                        {
                            this.AddVertex(prev.Value);
                            this.AddVertex(cur);
                            this.AddVertex((float)cur.X, (float)zeroLine);
                            this.AddVertex((float)prev.Value.X, (float)prev.Value.Y);
                            this.AddVertex((float)cur.X, (float)zeroLine);
                            this.AddVertex((float)prev.Value.X, (float)zeroLine);

                            totalVerticesToBeRendered += 6;
                        }
                        else if (cur.Y >= zeroLine && prev.Value.Y < zeroLine)
                        {
                            // The segment crosses upward, and interpolatedX is where it meets
                            // zeroLine. For prev (0,0), cur (10,10) and zeroLine 4 it is 0 +
                            // 10*(4-0)/(10-0) = 4. The denominator is positive because cur.Y >=
                            // zeroLine > prev.Y. The two triangles fill prev's side and cur's side
                            // separately and meet at the crossing.
                            var interpolatedX = prev.Value.X + (cur.X - prev.Value.X) * (zeroLine - prev.Value.Y) / (cur.Y - prev.Value.Y);

                            this.AddVertex(prev.Value);
                            this.AddVertex(interpolatedX, zeroLine);
                            this.AddVertex(prev.Value.X, zeroLine);

                            this.AddVertex(interpolatedX, zeroLine);
                            this.AddVertex(cur.X, zeroLine);
                            this.AddVertex(cur.X, cur.Y);

                            totalVerticesToBeRendered += 6;
                        }
                        else if (cur.Y >= zeroLine && prev.Value.Y >= zeroLine)
                        {
                            // When both ends are at or above zeroLine, the same quad is built as
                            // in the first case, with the triangles listed starting from the line
                            // side.
                            this.AddVertex(prev.Value.X, zeroLine);
                            this.AddVertex(cur);
                            this.AddVertex(prev.Value);

                            this.AddVertex(prev.Value.X, zeroLine);
                            this.AddVertex(cur.X, zeroLine);
                            this.AddVertex(cur);

                            totalVerticesToBeRendered += 6;
                        }
                        else
                        {
                            // The segment crosses downward, with prev at or above the line and cur
                            // below it. For prev (0,10), cur (10,0) and zeroLine 4, interpolatedX
                            // = 0 + 10*(10-4)/(10-0) = 6. The denominator is positive since prev.Y
                            // >= zeroLine > cur.Y.
                            var interpolatedX = prev.Value.X + (cur.X - prev.Value.X) * (prev.Value.Y - zeroLine) / (prev.Value.Y - cur.Y);

                            this.AddVertex(prev.Value.X, zeroLine);
                            this.AddVertex(interpolatedX, zeroLine);
                            this.AddVertex(prev.Value);

                            this.AddVertex(interpolatedX, zeroLine);
                            this.AddVertex(cur);
                            this.AddVertex(cur.X, zeroLine);

                            totalVerticesToBeRendered += 6;
                        }
                    }

                    prev = cur;
                }

                // A pass that flushed before writing any segment queues nothing.
                if (totalVerticesToBeRendered != 0)
                {
                    _primitives.Add(new PrimitiveInfo
                    {
                        RenderingTechniqueIndex = brush is DxSolidColorBrush2D ? RenderingTechniqueIndex2D.fillColor : RenderingTechniqueIndex2D.fillSprite,
                        PrimitiveType = PrimitiveTopology.TriangleList,
                        StartVertex = primitiveStartIndex,
                        VertexCount = totalVerticesToBeRendered,
                        DrawingConstantsForShaders = contourStationaryData,
                        ShaderResourceView = brush is TextureBrush ? ((TextureBrush)brush).GetTexture(ViewportSize, _frameIndex, 0) : null
                    });
                }

                // The loop ends once the enumerator is exhausted. Otherwise End draws the run just
                // queued and Begin opens a fresh mapping before the pending point is replayed.
                if (!flushBuffer) break;

                End();
                Begin();
            }
        }

        /// <summary>
        /// Fills consiguous rectangles. Each tuple represents rectangle boundaries
        /// </summary>
        /// <param name="brush">The brush</param>
        /// <param name="points">A sequence of tuple of two points</param>
        /// <param name="gradientRotationAngle">TextureBrush sampling parameter</param>
        /// <param name="isVerticalChart">TextureBrush sampling parameter</param>
        public void FillArea(IBrush2D brush, IEnumerable<Tuple<Point, Point>> points, double gradientRotationAngle = 0.0, bool isVerticalChart = false)
        {
            // Each tuple holds the two ends of one edge. Consecutive edges d and u form a quad of
            // two triangles, so N tuples give N-1 quads. The vertical flag is not used.
            if (!(brush is DxSolidColorBrush2D || brush is TextureBrush)) throw new ArgumentException();

            // Requires an open mapping from Begin.
            if (_vertexBufferStream == null)
            {
                throw new InvalidOperationException();
            }

            var contourStationaryData = new DrawingConstantsForShaders
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width                
            };

            if (brush is DxSolidColorBrush2D)
            {
                Color c = ((DxSolidColorBrush2D)brush).Color;
                contourStationaryData.Color = new Vector4(c.R / 255f, c.G / 255f, c.B / 255f,
                                         Math.Min(c.A / 255f, (float)((DxSolidColorBrush2D)brush).Opacity));
            }

            var enumerator = points.GetEnumerator();
            // d is the previous tuple. Like prev in the polyline overload, it survives a flush so
            // the interrupted quad is rebuilt in the new buffer.
            Tuple<Point, Point> d = null;
            var resume = false;

            while (true)
            {
                bool flushBuffer = false;

                // Read at the start of each pass, so after a flush it is 0 again.
                var primitiveStartIndex = CurrentVertexIndex;

                var totalVerticesToBeRendered = 0;
                while (resume || enumerator.MoveNext())
                {
                    resume = false;
                    var u = enumerator.Current;

                    if (d != null)
                    {
                        // Like the polyline overload, the tuple read when the flush triggers is
                        // replayed after Begin.
                        if (VertexCountRemainingInBuffer <= 6)
                        {
                            flushBuffer = true;
                            resume = true;
                            break;
                        }

                        // Builds the quad between edge d and edge u as triangles (d1, d2, u1) and
                        // (u1, u2, d2). For example, d = ((0,0),(0,5)) and u = ((3,0),(3,5)) cover
                        // the rectangle x 0..3, y 0..5.
                        this.AddVertex(d.Item1.X, d.Item1.Y);
                        this.AddVertex(d.Item2.X, d.Item2.Y);
                        this.AddVertex(u.Item1.X, u.Item1.Y);

                        this.AddVertex(u.Item1.X, u.Item1.Y);
                        this.AddVertex(u.Item2.X, u.Item2.Y);
                        this.AddVertex(d.Item2.X, d.Item2.Y);
                        totalVerticesToBeRendered += 6;
                    }
                    d = u;
                }

                if (totalVerticesToBeRendered != 0)
                {

                    // A solid brush uses fillColor and a texture brush uses fillSprite, with
                    // gradientRotationAngle passed to GetTexture.
                    _primitives.Add(new PrimitiveInfo
                    {
                        RenderingTechniqueIndex = brush is DxSolidColorBrush2D ? RenderingTechniqueIndex2D.fillColor :
                                                  RenderingTechniqueIndex2D.fillSprite,
                        PrimitiveType = PrimitiveTopology.TriangleList,
                        StartVertex = primitiveStartIndex,
                        VertexCount = totalVerticesToBeRendered,
                        DrawingConstantsForShaders = contourStationaryData,
                        ShaderResourceView = brush is TextureBrush ? ((TextureBrush)brush).GetTexture(ViewportSize, _frameIndex, gradientRotationAngle) : null
                    });
                }

                // Stops once all tuples are consumed. Otherwise it draws and remaps, then replays
                // the pending tuple.
                if (!flushBuffer) break;

                End();
                Begin();
            }
        }
        #endregion
    }
}
