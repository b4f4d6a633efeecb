/*
 * Queues polylines with per-vertex colour for Direct3D 11. DrawLineStrip builds shader constants
 * from the pen, writes dash coordinates into the vertices when the pen has dashes, and cuts long
 * strips into batches that share one vertex at each seam. DrawLineStripBatch copies a batch into
 * the vertex buffer, choosing a fat strip with adjacency or a plain line strip, and records one
 * primitive per batch. TryRenderBuffer flushes with End and Begin when a batch would overflow.
 */
using System;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.D3DCompiler;
using SciChart.Data;
using SciChart.Drawing.Common;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Drawables;
using SciChart.Drawing.DirectX.Rendering;
using SciChart.Drawing.Internal;
using SciChart.Drawing.Utility;
using DxPoint = SharpDX.Vector2;

namespace SciChart.Drawing.DirectX.Context.D3D11.RenderBuffers
{
    internal class Direct3D11LinesRenderBuffer : Direct3D11RenderContextBuffer
    {
        protected const float MinDistanceSquaredForCulling = 0.5f;

        private readonly int _maxVertexCountForLinesStrip;

        private readonly int _vertexIncrementForLineStrip;

        public Direct3D11LinesRenderBuffer(int iMemoryREquired, Device device, Effect effect) : base(iMemoryREquired, device, effect)
        {
            // Two slots stay free for the duplicated end vertices of the adjacency path, so a
            // batch plus its two extras never exceeds capacity.
            _maxVertexCountForLinesStrip = _maxVertexCount - 2; // Adjacency vertices
            // Batches advance one less than their size so the last vertex of one batch is the
            // first of the next and the strip has no gap. Example with a capacity of 100 and 200
            // vertices: batches of 98 start at 0 and 97, and the last 6 start at 194.
            _vertexIncrementForLineStrip = _maxVertexCountForLinesStrip - 1;
        }

        public override void Initialize()
        {
            var shaderBytecode = _effect.GetTechniqueByIndex(0).GetPassByIndex(0).Description.Signature;

            _inputLayout = new InputLayout(
                _device,
                shaderBytecode,
                new[]
                    {
                        new InputElement("POSITION", 0, SharpDX.DXGI.Format.R32G32_Float, 0, 0),
                        new InputElement("COLOR", 0, SharpDX.DXGI.Format.B8G8R8A8_UNorm, Vector2.SizeInBytes, 0),
                        new InputElement("TEXCOORD", 0, SharpDX.DXGI.Format.R32_Float, Vector2.SizeInBytes + 4, 0)
                    });
        }

        public override int GetVertexByteSize()
        {
            return Vector2.SizeInBytes + 8;
        }

        public void DrawLineStrip(Pen2D pen, ColoredVertex[] vertices, int startIndex, int count)
        {
            // An antialiased pen reserves one pixel of smooth border taken out of the stroke: a
            // 3-pixel antialiased pen gives HalfOfThickness 1 and SmoothBorderThickness 1, a
            // non-antialiased one gives 1.5 and 0.
            var thickness = pen.Antialiased ? 1f : 0f;

            var otherConst = new DrawingConstantsForShaders
                                 {
                                     HalfOfThickness = (pen.StrokeThickness - thickness) / 2,
                                     Color = new SharpDX.Vector4(1, 1, 1, 1),
                                     SmoothBorderThickness = thickness,
                                     ViewportHeight = ViewportSize.Height, 
                                     ViewportWidth = ViewportSize.Width
                                 };

            // Dash coordinates are written over the whole strip before batching, so the pattern
            // runs on across batch seams.
            if (pen.HasDashes)
                UpdateVerticesForDashedLines(vertices, startIndex, count, pen.GetPatternLength());

            while (count > _maxVertexCountForLinesStrip)
            {
                DrawLineStripBatch(pen, vertices, startIndex, _maxVertexCountForLinesStrip, otherConst);
                count -= _vertexIncrementForLineStrip;
                startIndex += _vertexIncrementForLineStrip;
            }

            DrawLineStripBatch(pen, vertices, startIndex, count, otherConst);
        }

        private void DrawLineStripBatch(Pen2D pen, ColoredVertex[] vertices, int startIndex, int count, DrawingConstantsForShaders drawingConstantsForShaders)
        {
            RenderingTechniqueIndex2D mode;
            PrimitiveTopology pt;
            int vertexCount;
            int currentIndex;

            // Thick solid pens use the adjacency topology; the first and last vertices are
            // repeated as the neighbours the outer segments need, which is why two extra vertices
            // are counted.
            if (pen.StrokeThickness > 1 && !pen.HasDashes)
            {
                vertexCount = count + 2;
                TryRenderBuffer(vertexCount);
                // Read after any flush so StartVertex points into the buffer the vertices land in.
                currentIndex = _currentVertexIndex;

                var firstLast = vertices[startIndex];
                var lastLast = vertices[startIndex + count - 1];
                AddColoredVertex(firstLast);

                AddColoredVertices(vertices, startIndex, count);

                AddColoredVertex(lastLast);

                mode = pen.Antialiased
                               ? RenderingTechniqueIndex2D.Render_FatLineStrip_AA
                               : RenderingTechniqueIndex2D.Render_FatLineStrip_NonAA;
                pt = PrimitiveTopology.LineStripWithAdjacency;
            }
            else
            {
                vertexCount = count;
                TryRenderBuffer(vertexCount);

                currentIndex = _currentVertexIndex;
                AddColoredVertices(vertices, startIndex, count);

                mode = pen.Antialiased
                               ? RenderingTechniqueIndex2D.Render_LinesStrip_AA
                               : RenderingTechniqueIndex2D.Render_LinesStrip_NonAA;
                pt = PrimitiveTopology.LineStrip;
            }

            // Thin non-antialiased lines switch technique to Render_ColorTriangles while keeping
            // the topology chosen above.
            if (!pen.Antialiased && pen.StrokeThickness <= 1)
                mode = RenderingTechniqueIndex2D.Render_ColorTriangles;

            Primitives.Add(new PrimitiveInfo
            {
                RenderingTechniqueIndex = mode,
                StartVertex = currentIndex,
                VertexCount = vertexCount,
                PrimitiveType = pt,
                DrawingConstantsForShaders = drawingConstantsForShaders,
                ShaderResourceView = pen.GetTexture(),
            });
        }

        /// <summary>
        /// Flushes only when the pending vertices would pass the buffer end; callers read
        /// _currentVertexIndex after this call.
        /// </summary>
        private void TryRenderBuffer(int vertexCount)
        {
            if (_currentVertexIndex + vertexCount > _maxVertexCount)
            {
                End();
                Begin();
            }
        }


        /// <summary>
        /// Sets each vertex's U to the distance travelled from the first vertex divided by the
        /// pattern length, so U counts pattern repeats. Example with pattern length 10 and points
        /// (0,0), (3,4), (3,10): U becomes 0, 0.5 and 1.1. The caller's array is changed in place.
        /// </summary>
        private static void UpdateVerticesForDashedLines(ColoredVertex[] vertices, int startIndex, int count, float patternLength)
        {
            var lastIndex = startIndex + count;

            var curU = 0.0f;
            vertices[startIndex].U = curU;

            var prevPoint = vertices[startIndex];
            startIndex++;
            for (; startIndex < lastIndex; startIndex++)
            {
                var point = vertices[startIndex];
                var x = point.X - prevPoint.X;
                var y = point.Y - prevPoint.Y;
                var dist = (float)Math.Sqrt(x * x + y * y);

                curU += dist / patternLength;
                vertices[startIndex].U = curU;

                prevPoint = point;
            }
        }
    }
}
