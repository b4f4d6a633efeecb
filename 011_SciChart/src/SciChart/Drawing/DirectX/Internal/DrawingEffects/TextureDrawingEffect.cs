/*
 * Turns texture, heatmap and brush-fill calls into triangle-list vertices in the CPU vertex buffer
 * inherited from BaseDrawingEffect2. Each call queues a D3D11DrawTask that records its start
 * vertex, vertex count, shader constants and shader resource view. Before writing vertices, each
 * method checks that they fit. If they do not, it calls SubmitDeferred and then
 * EnsureCpuBuffer_AddNewCpuBuffer. Rectangles become two triangles of six vertices, and arbitrary
 * polygons go through a Delaunay triangulation. The two streaming DrawBrush overloads split long
 * point sequences across several buffers and queue one task per buffer. DrawTexture and the
 * DrawBrush overloads throw ArgumentException for types they do not handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SciChart.Drawing.Common;

using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SciChart.Drawing.DirectX.Standard;
using SciChart.Drawing.DirectX;
using SciChart.Drawing.Utility;

using Buffer = SharpDX.Direct3D11.Buffer;
using Device = SharpDX.Direct3D11.Device;
using Point = System.Windows.Point;
using Rect = System.Windows.Rect;
using SharpDX.D3DCompiler;
using Expression = SharpDX.D3DCompiler.Expression;
using SharpDX.DXGI;
using Color = SharpDX.Color;

namespace SciChart.Drawing.DirectX.Internal.DrawingEffects
{
    internal class TextureDrawingEffect : BaseDrawingEffect2
    {
        /// <summary>
        /// Holds the value the constructor also hands to the base class; the DrawBrush overloads
        /// pass it to TextureBrush2D.GetShaderResourceView.
        /// </summary>
        private readonly int _shaderResourceViewPointer;

        public TextureDrawingEffect(int shaderResourceViewPointer, Device device, Effect effect) : base(shaderResourceViewPointer, device, effect)
        {
            _shaderResourceViewPointer = shaderResourceViewPointer;
        }

        /// <summary>
        /// Queues a Heatmap task that draws rectangle as two triangles, with texture as the main
        /// view and heightMap as a second view. heightMap must be a non-null D3D11Texture2D,
        /// because its Width and Height are read and it is cast without a type test. texture may be
        /// null. The amplitude, shift, size and rotation arguments only reach the shader through
        /// the constants.
        /// </summary>
        public void Texture(ITexture2D texture, ITexture2D heightMap, Rect rectangle, int color, int reserved, float amplitude, float verticalShift, float horizontalShift, float sizeCoef, float rotationAngle)
        {
            var left = (float)rectangle.Left;
            var right = (float)rectangle.Right;
            var bottom = (float)rectangle.Bottom;
            var top = (float)rectangle.Top;

            // Once _lastVertexWriteIdx + 1 reaches VertexPerCall - 6, the queued work is submitted
            // and a fresh CPU buffer is started, so the six vertices below are not split across
            // two buffers.
            if (_lastVertexWriteIdx + 1 >= VertexPerCall - 6) // hack
            {
                SubmitDeferred();
                EnsureCpuBuffer_AddNewCpuBuffer();
            }

            var vertexShaderConstants = new VertexShaderConstants();
            vertexShaderConstants.OutputHeight = (float)SurfaceSize.Height;
            vertexShaderConstants.OutputWidth = (float)SurfaceSize.Width;
            // A WPF Rect has Bottom >= Top, so MaxRectY is the larger Y and MaxRectHeight is zero
            // or negative. For Rect(10, 20, 100, 50), left is 10, right 110, top 20 and bottom 70,
            // giving MaxRectX 10, MaxRectY 70, width 100 and height -50.
            vertexShaderConstants.MaxRectX = left;
            vertexShaderConstants.MaxRectY = bottom;
            vertexShaderConstants.MaxRectWidth = right - left;
            vertexShaderConstants.MaxRectHeight = top - bottom;
            // Angle is fixed at π here; in this class only the Exact texture-brush path passes a
            // caller's angle into the constants.
            vertexShaderConstants.Angle = (float)Math.PI;

            var maskColor = new Color(color);
            // The packed integer colour is split by SharpDX.Color and each channel is scaled to
            // 0..1, then stored in B, G, R, A order. Alpha is already at most 1, so the Math.Min
            // leaves it unchanged.
            vertexShaderConstants.MaskColor = new Vector4(maskColor.B / 255.0f, maskColor.G / 255.0f, maskColor.R / 255.0f, Math.Min(maskColor.A / 255.0f, 1.0f));

            // Packs the height map's size with its reciprocals; for example, a 256×128 map gives
            // (256, 128, 0.00390625, 0.0078125).
            var heightMapSize = new Vector4(heightMap.Width, heightMap.Height, 1.0f / heightMap.Width, 1.0f / heightMap.Height);

            // verticalShift is sent as its reciprocal. A zero value yields infinity under float
            // division rather than an exception.
            vertexShaderConstants.Amplitude = new Vector4(amplitude, 1.0f / verticalShift, horizontalShift, 0.0f);
            vertexShaderConstants.View = new Vector4(sizeCoef, rotationAngle, 0.0f, 0.0f);
            vertexShaderConstants.HeightMapSize = heightMapSize;

            // Read after any flush above, so StartIndex points into the buffer that receives the
            // six AddVertex calls.
            var start = _firstVertexIndexInCpuBuffer;
            // The triangles (left,bottom)-(right,bottom)-(left,top) and
            // (left,top)-(right,bottom)-(right,top) share the diagonal from (right,bottom) to
            // (left,top) and together cover the rectangle.
            AddVertex(left, bottom);
            AddVertex(right, bottom);
            AddVertex(left, top);

            AddVertex(left, top);
            AddVertex(right, bottom);
            AddVertex(right, top);

            var vertexCount = 6;

            // A null texture leaves the task without a main view. A texture of any type other than
            // D3D11Texture2D fails this cast with InvalidCastException.
            var textureResourceView = texture == null ? null : ((D3D11Texture2D)texture).GetShaderResourceView();

            // PrimitiveCount receives the vertex count of six, not the number of triangles; the
            // other tasks in this class follow the same convention.
            _currentDrawTasks.Add(new D3D11DrawTask()
            {
                DrawingTaskKind = DrawingTaskKind.Heatmap,
                Topology = PrimitiveTopology.TriangleList,
                StartIndex = start,
                PrimitiveCount = vertexCount,
                VertexShaderConstants = vertexShaderConstants,
                ShaderResourceView = textureResourceView,
                HeightsMapResourceView = ((D3D11Texture2D)heightMap).GetShaderResourceView()
            });
        }

        /// <summary>
        /// Stretches a D3D11Texture2D over rect as two triangles. postMultiplyPixels selects the
        /// PmaTexture kind instead of Texture. MaskColor is not assigned on this path.
        /// </summary>
        public void DrawTexture(ITexture2D texture, Rect rect, bool postMultiplyPixels)
        {
            // Any other ITexture2D ends in the ArgumentException below, and so does null, because
            // the type test is false for null.
            if (texture is D3D11Texture2D)
            {
                var left = (float)rect.Left;
                var right = (float)rect.Right;
                var bottom = (float)rect.Bottom;
                var top = (float)rect.Top;

                if (_lastVertexWriteIdx + 1 >= VertexPerCall - 6) // hack
                {
                    SubmitDeferred();
                    EnsureCpuBuffer_AddNewCpuBuffer();
                }

                var vertexShaderConstants = new VertexShaderConstants();
                vertexShaderConstants.OutputHeight = (float)SurfaceSize.Height;
                vertexShaderConstants.OutputWidth = (float)SurfaceSize.Width;
                // These rect constants follow the same layout as in Texture, including the zero or
                // negative height for a WPF Rect.
                vertexShaderConstants.MaxRectX = left;
                vertexShaderConstants.MaxRectY = bottom;
                vertexShaderConstants.MaxRectWidth = right - left;
                vertexShaderConstants.MaxRectHeight = top - bottom;
                vertexShaderConstants.Angle = (float)Math.PI;

                var start = _firstVertexIndexInCpuBuffer;
                AddVertex(left, bottom);
                AddVertex(right, bottom);
                AddVertex(left, top);

                AddVertex(left, top);
                AddVertex(right, bottom);
                AddVertex(right, top);

                var vertexCount = 6;

                _currentDrawTasks.Add(new D3D11DrawTask()
                {
                    DrawingTaskKind = (postMultiplyPixels ? DrawingTaskKind.PmaTexture : DrawingTaskKind.Texture),
                    Topology = PrimitiveTopology.TriangleList,
                    StartIndex = start,
                    PrimitiveCount = vertexCount,
                    VertexShaderConstants = vertexShaderConstants,
                    ShaderResourceView = ((D3D11Texture2D)texture).GetShaderResourceView()
                });
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Fills the axis-aligned box spanned by pt1 and pt2 in either corner order. Here bottom is
        /// the smaller Y and top the larger, unlike the Rect-based methods, so MaxRectHeight is
        /// zero or positive.
        /// </summary>
        public void DrawBrush(IBrush2D brush, Point pt1, Point pt2, double angle)
        {
            if (brush is SolidBrush2D || brush is TextureBrush2D)
            {
                var left = (float)Math.Min(pt1.X, pt2.X);
                var right = (float)Math.Max(pt1.X, pt2.X);
                var bottom = (float)Math.Min(pt1.Y, pt2.Y);
                var top = (float)Math.Max(pt1.Y, pt2.Y);

                // When angle is exactly 0, the X bounds trade places. For pt1 (0,0) and pt2
                // (50,30), left becomes 50, right 0, and MaxRectWidth -50 under Exact mapping. The
                // quad still covers the same area, with its winding reversed.
                if (angle == 0)
                {
                    var t = left;
                    left = right;
                    right = t;
                }

                if (_lastVertexWriteIdx + 1 >= VertexPerCall - 6) // hack
                {
                    SubmitDeferred();
                    EnsureCpuBuffer_AddNewCpuBuffer();
                }

                var vertexShaderConstants = new VertexShaderConstants();
                vertexShaderConstants.OutputHeight = (float)SurfaceSize.Height;
                vertexShaderConstants.OutputWidth = (float)SurfaceSize.Width;

                if (brush is SolidBrush2D)
                {
                    var clr = ((SolidBrush2D)brush).Color;
                    // Solid brushes fill MaskColor in R, G, B order. Alpha is the smaller of the
                    // colour's own alpha and the brush Opacity, so A = 255 with Opacity 0.4 gives
                    // 0.4.
                    vertexShaderConstants.MaskColor = new Vector4(clr.R / 255.0f, clr.G / 255.0f, clr.B / 255.0f, Math.Min(clr.A / 255.0f, (float)((SolidBrush2D)brush).Opacity));
                }

                if (brush is TextureBrush2D)
                {
                    // Only Exact mapping places the box and the caller's angle in the constants;
                    // Standard mapping leaves those fields unset.
                    if (((TextureBrush2D)brush).MappingMode == TextureMappingMode.Exact)
                    {
                        vertexShaderConstants.MaxRectX = left;
                        vertexShaderConstants.MaxRectY = bottom;
                        vertexShaderConstants.MaxRectWidth = right - left;
                        vertexShaderConstants.MaxRectHeight = top - bottom;
                        vertexShaderConstants.Angle = (float)angle;
                    }
                }

                var start = _firstVertexIndexInCpuBuffer;
                AddVertex(left, bottom);
                AddVertex(right, bottom);
                AddVertex(left, top);

                AddVertex(left, top);
                AddVertex(right, bottom);
                AddVertex(right, top);

                var vertexCount = 6;
                // The kind is Solid for a solid brush; otherwise it is TextureBrushStandard or
                // TextureBrushExact, chosen by mapping mode. Texture brushes build their view for
                // SurfaceSize with angle 0 here.
                _currentDrawTasks.Add(new D3D11DrawTask()
                {
                    DrawingTaskKind = brush is SolidBrush2D ? DrawingTaskKind.Solid :
                             (((TextureBrush2D)brush).MappingMode == TextureMappingMode.Standard ? DrawingTaskKind.TextureBrushStandard : DrawingTaskKind.TextureBrushExact),
                    Topology = PrimitiveTopology.TriangleList,
                    StartIndex = start,
                    PrimitiveCount = vertexCount,
                    VertexShaderConstants = vertexShaderConstants,
                    ShaderResourceView = brush is TextureBrush2D ? ((TextureBrush2D)brush).GetShaderResourceView(SurfaceSize, _shaderResourceViewPointer, 0d) : null,
                });
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Fills a polygon by Delaunay triangulation and refinement. Fewer than three points draw
        /// nothing, as they form no triangle.
        /// </summary>
        public void DrawBrush(IBrush2D brush, IEnumerable<Point> points, double angle = 0)
        {
            if (brush is SolidBrush2D || brush is TextureBrush2D)
            {
                // _slot must be set before drawing. This test runs before the point count is
                // checked, so it throws even for fewer than three points.
                if (_slot == null)
                {
                    throw new InvalidOperationException();
                }

                var vertexShaderConstants = new VertexShaderConstants()
                {
                    OutputHeight = (float)SurfaceSize.Height,
                    OutputWidth = (float)SurfaceSize.Width,
                    Angle = (float)Math.PI
                };

                if (brush is SolidBrush2D)
                {
                    var clr = ((SolidBrush2D)brush).Color;
                    vertexShaderConstants.MaskColor = new Vector4(clr.R / 255.0f, clr.G / 255.0f, clr.B / 255.0f, Math.Min(clr.A / 255.0f, (float)((SolidBrush2D)brush).Opacity));
                }

                // The sequence is enumerated once into a list, because it is counted, indexed and
                // copied below.
                var pointList = points.ToList();
                if (pointList.Count < 3)
                {
                    return;
                }

                var del = new Delaunay();

                // build del      
                var v = new DelaunayVertex[pointList.Count];
                int i = 0;
                while (i < pointList.Count)
                {
                    v[i] = new DelaunayVertex();
                    v[i].V = new DelaunayVector3D();
                    v[i].V.X = (float)pointList[i].X;
                    v[i].V.Y = (float)pointList[i].Y;
                    v[i].V.Z = 0;
                    i++;
                }
                // Go triangulates the copied vertices and Refine then subdivides the result.
                // Positions are read back afterwards from del.Vertexes through the indices in
                // del.Triangles, not from v.
                del.Go(v);
                del.Refine(RefineRatioMode.AllTriangles, RefineTypeMode.Sides, 3);

                // del.Triangles is read three entries per triangle, so 7 triangles give 21
                // vertices to copy out.
                var vertexCount = del.TriangleCount * 3;
                // This test reserves room for the whole triangulation at once, unlike the
                // six-vertex checks in the rectangle methods.
                if (_lastVertexWriteIdx >= VertexPerCall - vertexCount) // hack
                {
                    SubmitDeferred();
                    EnsureCpuBuffer_AddNewCpuBuffer();
                }

                var start = _firstVertexIndexInCpuBuffer;
                for (int kk = 0; kk < vertexCount; kk++)
                {
                    // The task draws an unindexed triangle list, so a vertex shared by several
                    // triangles is written once for each use.
                    int index = del.Triangles[kk];
                    AddVertex(del.Vertexes[index].V.X, del.Vertexes[index].V.Y);
                }

                // On this path texture brushes always use the Standard kind. The caller's angle
                // goes to GetShaderResourceView, while the constants keep Angle at π.
                _currentDrawTasks.Add(new D3D11DrawTask()
                {
                    DrawingTaskKind = brush is SolidBrush2D ? DrawingTaskKind.Solid : DrawingTaskKind.TextureBrushStandard,
                    Topology = PrimitiveTopology.TriangleList,
                    StartIndex = start,
                    PrimitiveCount = vertexCount,
                    VertexShaderConstants = vertexShaderConstants,
                    ShaderResourceView = brush is TextureBrush2D ? ((TextureBrush2D)brush).GetShaderResourceView(SurfaceSize, _shaderResourceViewPointer, angle) : null
                });
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Fills the area between an X-sorted polyline and the horizontal line y = baseline, with
        /// two triangles per segment. The points are streamed from the enumerator once. When the
        /// CPU buffer fills, the run so far becomes one draw task, and drawing continues in a new
        /// buffer. An empty sequence or a single point queues no task.
        /// </summary>
        public void DrawBrush(IBrush2D brush, IEnumerable<Point> points, double baseline, double angle, bool includeLastPoint)
        {
            if (brush is SolidBrush2D || brush is TextureBrush2D)
            {
                if (_slot == null)
                {
                    throw new InvalidOperationException();
                }

                var vertexShaderConstants = new VertexShaderConstants()
                {
                    OutputHeight = (float)SurfaceSize.Height,
                    OutputWidth = (float)SurfaceSize.Width
                };

                if (brush is SolidBrush2D)
                {
                    var clr = ((SolidBrush2D)brush).Color;
                    vertexShaderConstants.MaskColor = new Vector4(clr.R / 255.0f, clr.G / 255.0f, clr.B / 255.0f, Math.Min(clr.A / 255.0f, (float)((SolidBrush2D)brush).Opacity));
                }

                var enumerator = points.GetEnumerator();
                Point? previousPoint = null;
                var resumeCurrent = false;

                // Each pass of this outer loop fills one CPU buffer, with start and vertexCount
                // describing that buffer's run. The loop repeats only when the inner loop stopped
                // for lack of space.
                while (true)
                {
                    var needToStop = false;
                    var start = _firstVertexIndexInCpuBuffer;
                    var vertexCount = 0;

                    // resumeCurrent skips MoveNext, so the point that did not fit is taken again
                    // as Current instead of being lost.
                    while (resumeCurrent || enumerator.MoveNext())
                    {
                        resumeCurrent = false;
                        var point = enumerator.Current;

                        // The first point only seeds previousPoint; every later point closes one
                        // segment of six vertices.
                        if (previousPoint != null)
                        {
                            // When space runs out, the loop breaks before the current point is
                            // recorded. That point is processed again in the next buffer, so the
                            // next segment joins previousPoint to it.
                            if (_lastVertexWriteIdx + 1 >= VertexPerCall - 6) // hack
                            {
                                needToStop = true;
                                resumeCurrent = true;
                                break;
                            }

                            // validate sorted by X again
                            if (point.X < previousPoint.Value.X)
                            {
                                throw new ArgumentException("points in enumeration must be sorted by X");
                            }

                            // draw second one
                            if (point.Y < baseline && previousPoint.Value.Y < baseline)
                            {
                                AddVertex(previousPoint.Value);
                                AddVertex(point);
                                AddVertex((float)point.X, (float)baseline);

                                AddVertex((float)previousPoint.Value.X, (float)previousPoint.Value.Y);
                                AddVertex((float)point.X, (float)baseline);
                                AddVertex((float)previousPoint.Value.X, (float)baseline);

                                vertexCount += 6;
                                previousPoint = point;
                                continue;
                            }

                            // draw first one
                            if (point.Y >= baseline && previousPoint.Value.Y < baseline)
                            {
                                // The segment crosses baseline, and xIntersect is found by linear
                                // interpolation. For previousPoint (0,0), point (10,20) and
                                // baseline 10, it is 0 + 10 × 10 / 20 = 5. The divisor is positive
                                // because previousPoint.Y < baseline <= point.Y.
                                var xIntersect = previousPoint.Value.X + (point.X - previousPoint.Value.X) * (baseline - previousPoint.Value.Y) / (point.Y - previousPoint.Value.Y);

                                // One triangle lies on each side of the crossing: first
                                // previousPoint with its foot on baseline and the crossing, then
                                // the crossing with point and its foot.
                                AddVertex(previousPoint.Value);
                                AddVertex(xIntersect, baseline);
                                AddVertex(previousPoint.Value.X, baseline);

                                AddVertex(xIntersect, baseline);
                                AddVertex(point.X, baseline);
                                AddVertex(point.X, point.Y);

                                vertexCount += 6;
                                previousPoint = point;
                                continue;
                            }

                            // boths below.
                            if (point.Y >= baseline && previousPoint.Value.Y >= baseline)
                            {
                                // Both ends have Y >= baseline. The quad is split along the
                                // diagonal from (previousPoint.X, baseline) to point.
                                AddVertex(previousPoint.Value.X, baseline);
                                AddVertex(point);
                                AddVertex(previousPoint.Value);

                                AddVertex(previousPoint.Value.X, baseline);
                                AddVertex(point.X, baseline);
                                AddVertex(point);
                                vertexCount += 6;
                                previousPoint = point;
                                continue;
                            }

                            // point.Y < baseline && previousPoint.Value.Y >= baseline)
                            {
                                // This mirrors the crossing case above with the sides swapped. The
                                // divisor previousPoint.Y - point.Y is positive because point.Y <
                                // baseline <= previousPoint.Y.
                                var xIntersect = previousPoint.Value.X + (point.X - previousPoint.Value.X) * (previousPoint.Value.Y - baseline) / (previousPoint.Value.Y - point.Y);

                                AddVertex(previousPoint.Value.X, baseline);
                                AddVertex(xIntersect, baseline);
                                AddVertex(previousPoint.Value);

                                AddVertex(xIntersect, baseline);
                                AddVertex(point);
                                AddVertex(point.X, baseline);
                                vertexCount += 6;
                                previousPoint = point;
                                continue;
                            }
                        }
                        previousPoint = point;
                    }

                    // A pass that wrote no vertices, such as one over an empty or single-point
                    // input, adds no task.
                    if (vertexCount != 0)
                    {
                        // Each buffer's run gets its own task with its own start index, and every
                        // run uses the same constants and brush.
                        _currentDrawTasks.Add(new D3D11DrawTask()
                        {
                            DrawingTaskKind = brush is SolidBrush2D ? DrawingTaskKind.Solid : DrawingTaskKind.TextureBrushStandard,
                            Topology = PrimitiveTopology.TriangleList,
                            StartIndex = start,
                            PrimitiveCount = vertexCount,
                            VertexShaderConstants = vertexShaderConstants,
                            ShaderResourceView = brush is TextureBrush2D ? ((TextureBrush2D)brush).GetShaderResourceView(SurfaceSize, _shaderResourceViewPointer, 0) : null
                        });
                    }

                    if (!needToStop)
                    {
                        break;
                    }

                    // Reached only when the inner loop ran out of room. The enumerator keeps its
                    // position, so the next pass continues from the stalled point.
                    SubmitDeferred();
                    EnsureCpuBuffer_AddNewCpuBuffer();
                }
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Fills the band between two paths given as pairs of points. For consecutive tuples, Item1
        /// and Item2 of the previous and current pair form a quad of two triangles. The pairs are
        /// used in the given order with no sorting check, and the stream is split over buffers in
        /// the same way as the baseline overload.
        /// </summary>
        public void DrawBrush(IBrush2D brush, IEnumerable<Tuple<Point, Point>> points, double angle = 0, bool includeLastPoint = false)
        {
            if (brush is SolidBrush2D || brush is TextureBrush2D)
            {
                if (_slot == null)
                {
                    throw new InvalidOperationException();
                }

                var vertexShaderConstants = new VertexShaderConstants()
                {
                    OutputHeight = (float)SurfaceSize.Height,
                    OutputWidth = (float)SurfaceSize.Width
                };

                if (brush is SolidBrush2D)
                {
                    var clr = ((SolidBrush2D)brush).Color;
                    vertexShaderConstants.MaskColor = new Vector4(clr.R / 255.0f, clr.G / 255.0f, clr.B / 255.0f, Math.Min(clr.A / 255.0f, (float)((SolidBrush2D)brush).Opacity));
                }

                var enumerator = points.GetEnumerator();
                // previousPoint starts as null, so the first tuple only sets up the first quad.
                Tuple<Point, Point> previousPoint = null;
                var resumeCurrent = false;

                while (true)
                {
                    var needToStop = false;
                    var start = _firstVertexIndexInCpuBuffer;
                    var vertexCount = 0;

                    while (resumeCurrent || enumerator.MoveNext())
                    {
                        resumeCurrent = false;
                        var point = enumerator.Current;

                        if (previousPoint != null)
                        {
                            // When space runs out, the loop breaks before the current tuple is
                            // recorded, so that tuple is processed again in the next buffer.
                            if (_lastVertexWriteIdx + 1 >= VertexPerCall - 6) // hack
                            {
                                needToStop = true;
                                resumeCurrent = true;
                                break;
                            }

                            // The triangles (prev.Item1, prev.Item2, cur.Item1) and (cur.Item1,
                            // cur.Item2, prev.Item2) share the edge from cur.Item1 to prev.Item2.
                            // They cover the quad when the four points run in order around it.
                            AddVertex(previousPoint.Item1.X, previousPoint.Item1.Y);
                            AddVertex(previousPoint.Item2.X, previousPoint.Item2.Y);
                            AddVertex(point.Item1.X, point.Item1.Y);

                            AddVertex(point.Item1.X, point.Item1.Y);
                            AddVertex(point.Item2.X, point.Item2.Y);
                            AddVertex(previousPoint.Item2.X, previousPoint.Item2.Y);

                            vertexCount += 6;
                        }

                        previousPoint = point;
                    }

                    if (vertexCount != 0)
                    {
                        _currentDrawTasks.Add(new D3D11DrawTask()
                        {
                            DrawingTaskKind = brush is SolidBrush2D ? DrawingTaskKind.Solid : DrawingTaskKind.TextureBrushStandard,
                            Topology = PrimitiveTopology.TriangleList,
                            StartIndex = start,
                            PrimitiveCount = vertexCount,
                            VertexShaderConstants = vertexShaderConstants,
                            ShaderResourceView = brush is TextureBrush2D ? ((TextureBrush2D)brush).GetShaderResourceView(SurfaceSize, _shaderResourceViewPointer, 0) : null
                        });
                    }

                    if (!needToStop)
                    {
                        break;
                    }

                    SubmitDeferred();
                    EnsureCpuBuffer_AddNewCpuBuffer();
                }
            }
            else
            {
                throw new ArgumentException();
            }
        }
    }
}
