/*
 * Builds thick polylines as triangle lists whose vertices carry a position, a BGRA colour and one
 * extra float, in the 16-byte layout declared by InitVertexLayout and GetVertexSize.
 * DrawfromFastLine splits a pair of parallel outlines into chunks that fit VertexPerCall and hands
 * each chunk to Draw, submitting and renewing the CPU buffer between chunks. DrawTrendLine instead
 * offsets each segment sideways by per-point distances and joins neighbouring offset edges at
 * their intersection, using ExtendLine and Intersec. Both queue TrendLine tasks with opaque white
 * MaskColor and no shader resource view.
 */
using System;
using System.Windows;
using SharpDX;
using SharpDX.Direct3D11;
using Buffer = SharpDX.Direct3D11.Buffer;
using Device = SharpDX.Direct3D11.Device;
using Point = System.Windows.Point;
using Rect = System.Windows.Rect;
using SciChart.Drawing.Utility;
using SharpDX.D3DCompiler;
using SharpDX.DXGI;
using Expression = SharpDX.D3DCompiler.Expression;
using System.Collections.Generic;
using System.Linq;
using Color = SharpDX.Color;
using SharpDX.Direct3D;
using Line = SciChart.Drawing.Utility.PointUtil.Line;

namespace SciChart.Drawing.DirectX.Internal.DrawingEffects
{
    internal class TrendlineDrawingEffect : BaseDrawingEffect2
    {
        private readonly int _shaderResourceViewPointer;

        public TrendlineDrawingEffect(int shaderResourceViewPointer, Device device, Effect effect) : base(shaderResourceViewPointer, device, effect)
        {
        }

        public override void InitVertexLayout()
        {
            // The layout is matched against the input signature of technique 0, pass 0 of the
            // effect.
            var shaderSignature = _effect.GetTechniqueByIndex(0).GetPassByIndex(0).Description.Signature;
            // The offsets are 0 for the two-float position, 8 (Vector2.SizeInBytes) for the 4-byte
            // colour, and 12 for the float, matching the 16 bytes returned by GetVertexSize.
            _vertexLayout = new InputLayout(_device, shaderSignature, new[]
            {
                new InputElement("POSITION", 0, Format.R32G32_Float, 0, 0),
                new InputElement("COLOR", 0, Format.B8G8R8A8_UNorm, SharpDX.Vector2.SizeInBytes, 0),
                new InputElement("TEXCOORD", 0, Format.R32_Float, SharpDX.Vector2.SizeInBytes + 4, 0)
            });
        }

        public override int GetVertexSize()
        {
            return SharpDX.Vector2.SizeInBytes + 8;
        }

        /// <summary>
        /// points and antiPoints are two parallel outlines, and c holds one colour per segment.
        /// Segment i joins index i to index i + 1 on both lists.
        /// </summary>
        public void DrawfromFastLine(List<Point> points, List<Point> antiPoints, List<uint> c)
        {
            if (_slot == null)
            {
                throw new InvalidOperationException();
            }

            var count = points.Count - 1;
            var v = 6 * count;

            // maxFit points make maxFit - 1 = VertexPerCall / 6 segments, the most whole quads one
            // buffer holds. Each chunk advances by maxFit - 1, so its last point starts the next
            // chunk and no segment is skipped. If VertexPerCall were 600 with 250 points, chunks
            // would start at 0, 100 and 200, and the last would draw 50 points and 49 segments.
            var maxFit = VertexPerCall / 6 + 1;
            var offsetIndexInArray = 0;
            while (v > VertexPerCall)
            {
                Draw(points, antiPoints, c, offsetIndexInArray, maxFit);

                offsetIndexInArray += maxFit - 1;
                v -= (maxFit - 1) * 6;

                SubmitDeferred();

                EnsureCpuBuffer_AddNewCpuBuffer();
            }

            // The final chunk is clamped to the end of the list.
            var till = offsetIndexInArray + maxFit;
            if (till > points.Count)
            {
                till = points.Count;
            }

            var size = till - offsetIndexInArray;

            Draw(points, antiPoints, c, offsetIndexInArray, size);
        }

        /// <summary>
        /// Draws the pointCount - 1 segments starting at offsetIndexInArray as quads between points
        /// and antiPoints. All six vertices of segment i take colors[i].
        /// </summary>
        public void Draw(List<Point> points, List<Point> antiPoints, List<uint> c, int offsetIndexInArray, int pointCount)
        {
            var vertexShaderConstants = new VertexShaderConstants();
            vertexShaderConstants.OutputHeight = (float)SurfaceSize.Height;
            vertexShaderConstants.OutputWidth = (float)SurfaceSize.Width;
            vertexShaderConstants.Angle = (float)Math.PI;
            vertexShaderConstants.MaskColor = new Vector4(1, 1, 1, 1);

            var vertex = points;
            var antiVertex = antiPoints;
            var colors = c;

            var start = _firstVertexIndexInCpuBuffer;
            var vertexCount = (pointCount - 1) * 6;

            if (_lastVertexWriteIdx >= VertexPerCall - vertexCount)
            {
                SubmitDeferred();
                EnsureCpuBuffer_AddNewCpuBuffer();
            }
            Line l, l2;
            for (var i = offsetIndexInArray; i < offsetIndexInArray + pointCount - 1; i++)
            {
                // The triangles (p[i], p[i+1], a[i+1]) and (a[i], a[i+1], p[i]) share the diagonal
                // from p[i] to a[i+1].
                l = new Line(vertex[i], vertex[i + 1]);
                l2 = new Line(antiVertex[i], antiVertex[i + 1]);

                AddVertex(l.X1, l.Y1, colors[i]);
                AddVertex(l.X2, l.Y2, colors[i]);

                AddVertex(l2.X2, l2.Y2, colors[i]);

                AddVertex(l2.X1, l2.Y1, colors[i]);
                AddVertex(l2.X2, l2.Y2, colors[i]);
                AddVertex(l.X1, l.Y1, colors[i]);
            }

            _currentDrawTasks.Add(new D3D11DrawTask()
            {
                DrawingTaskKind = DrawingTaskKind.TrendLine,
                Topology = PrimitiveTopology.TriangleList,
                StartIndex = start,
                PrimitiveCount = vertexCount,
                VertexShaderConstants = vertexShaderConstants,
                ShaderResourceView = null
            });
        }

        /// <summary>
        /// Strokes a polyline whose outer edge lies offsets[k] along the segment normal at point k,
        /// with mitred joins at the inner points. points, offsets and colors are indexed together.
        /// </summary>
        public void DrawTrendLine(List<Point> points, List<double> offsets, List<uint> colors)
        {
            if (_slot == null)
            {
                throw new InvalidOperationException();
            }

            var vertexShaderConstants = new VertexShaderConstants();
            vertexShaderConstants.OutputHeight = (float)SurfaceSize.Height;
            vertexShaderConstants.OutputWidth = (float)SurfaceSize.Width;
            vertexShaderConstants.Angle = (float)Math.PI;
            vertexShaderConstants.MaskColor = new Vector4(1, 1, 1, 1);
            
            var vertex = points;

            var start = _firstVertexIndexInCpuBuffer;
            // Each loop pass adds six vertices, plus three for the start cap and three for the end
            // cap. Four points therefore give 3 + 6 + 6 + 3 = 18 = (4 - 2) × 6 + 6.
            var vertexCount = (points.Count - 2) * 6 + 6;

            if (_lastVertexWriteIdx >= VertexPerCall - vertexCount)
            {
                SubmitDeferred();
                EnsureCpuBuffer_AddNewCpuBuffer();
            }

            Line prev = default(Line), prev2 = default(Line), tmp, tmp2;
            Point intersec, prevIntersec = default(Point);
            // Each pass offsets segment i and segment i + 1 and moves their shared offset end to
            // the intersection, so the edge bends without a gap. When the offsets are parallel,
            // the join falls back to the start of the second offset segment.
            for (int i = 0; i < points.Count - 2; i++)
            {
                prev = new Line(vertex[i], vertex[i + 1]);
                tmp = ExtendLine(prev, offsets[i], offsets[i + 1]);

                prev2 = new Line(vertex[i + 1], vertex[i + 2]);
                tmp2 = ExtendLine(prev2, offsets[i + 1], offsets[i + 2]);

                if (Intersec(tmp, tmp2, out intersec))
                {
                    tmp.X2 = intersec.X;
                    tmp.Y2 = intersec.Y;
                    tmp2.X1 = intersec.X;
                    tmp2.Y1 = intersec.Y;
                }
                else
                {
                    intersec.X = tmp2.X1;
                    intersec.Y = tmp2.Y1;
                }

                // From the second pass on, the first offset segment starts at the previous pass's
                // join, so consecutive offset edges meet.
                if (i != 0)
                {
                    tmp.X1 = prevIntersec.X;
                    tmp.Y1 = prevIntersec.Y;
                }

                // The first pass adds a cap triangle between the offset start and the first
                // segment.
                if (i == 0)
                {
                    AddVertex(tmp.X1, tmp.Y1, colors[i]);
                    AddVertex(prev.X1, prev.Y1, colors[i]);
                    AddVertex(prev.X2, prev.Y2, colors[i]);
                }

                AddVertex(tmp.X1, tmp.Y1, colors[i]);
                AddVertex(tmp.X2, tmp.Y2, colors[i]);
                AddVertex(prev.X2, prev.Y2, colors[i]);

                AddVertex(prev2.X1, prev2.Y1, colors[i + 1]);
                AddVertex(prev2.X2, prev2.Y2, colors[i + 1]);
                AddVertex(tmp2.X1, tmp2.Y1, colors[i + 1]);

                // The last pass adds the closing triangle for the final segment.
                if (i + 3 == points.Count)
                {
                    AddVertex(tmp2.X1, tmp2.Y1, colors[i + 1]);
                    AddVertex(tmp2.X2, tmp2.Y2, colors[i + 1]);
                    AddVertex(prev2.X2, prev2.Y2, colors[i + 1]);
                }

                prev = prev2;
                tmp = tmp2;
                prevIntersec = intersec;
            }

            _currentDrawTasks.Add(new D3D11DrawTask()
            {
                DrawingTaskKind = DrawingTaskKind.TrendLine,
                Topology = PrimitiveTopology.TriangleList,
                StartIndex = start,
                PrimitiveCount = vertexCount,
                VertexShaderConstants = vertexShaderConstants,
                ShaderResourceView = null
            });
        }

        /// <summary>
        /// Intersects the two infinite lines using the A·x + B·y = C form. It returns false if
        /// the lines are parallel or either has zero length, as both give det == 0.
        /// </summary>
        private bool Intersec(Line l1, Line l2, out Point point)
        {
            var x1 = l1.X1;
            var y1 = l1.Y1;
            var x2 = l1.X2;
            var y2 = l1.Y2;

            var x3 = l2.X1;
            var y3 = l2.Y1;
            var x4 = l2.X2;
            var y4 = l2.Y2;

            var A1 = y2 - y1;
            var B1 = x1 - x2;
            var C1 = A1 * x1 + B1 * y1;

            var A2 = y4 - y3;
            var B2 = x3 - x4;
            var C2 = A2 * x3 + B2 * y3;

            // For l1 (0,0)-(10,0) and l2 (5,-5)-(5,5), A1 = 0, B1 = -10, C1 = 0, A2 = 10, B2 = 0
            // and C2 = 50. That gives det = 100 and the point (5, 0).
            var det = A1 * B2 - A2 * B1;

            point = new Point();

            if (det == 0)
            {
                return false;
            }

            point.X = (B2 * C1 - B1 * C2) / det;
            point.Y = (A1 * C2 - A2 * C1) / det;
            return true;
        }

        /// <summary>
        /// Moves each end of l along its unit left normal (-dy, dx), the start by x1 and the end by
        /// x2. For l from (0,0) to (10,0) with x1 = 2 and x2 = 3, the result runs from (0,2) to
        /// (10,3).
        /// </summary>
        private Line ExtendLine(Line l, double x1, double x2)
        {
            var bRes = new Line();
            var dir = new SharpDX.Vector2((float)(l.X2 - l.X1), (float)(l.Y2 - l.Y1));
            var n = new SharpDX.Vector2(-dir.Y, dir.X);// normal
            n.Normalize();

            bRes.X1 = l.X1 + n.X * x1;
            bRes.Y1 = l.Y1 + n.Y * x1;

            bRes.X2 = l.X2 + n.X * x2;
            bRes.Y2 = l.Y2 + n.Y * x2;

            return bRes;
        }
    }
}
