/*
 * Builds coloured triangle lists for two kinds of filled band. RenderGammaSeriesFilled fills the
 * area between a polyline and a second polyline of the same length, splitting long inputs into
 * ranges that fit the vertex buffer, and RenderGammaSeriesFilledRange emits two triangles per
 * segment for one range. RenderColorTriangles instead offsets each segment sideways by per-point
 * heights, using AdjacentLine for the offset and CalculateLineIntersectionPoint to join
 * neighbouring offsets, and fills between the line and its offset. Each range or call records one
 * triangle-list primitive with a white colour constant, flushing with End and Begin first when its
 * vertices would not fit.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

using SciChart.Drawing.Utility;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Drawables;
using DxPoint = SharpDX.Vector2;

namespace SciChart.Drawing.DirectX.Context.D3D11.RenderBuffers
{
    internal class Direct3D11GammaSeriesRenderBuffer : Direct3D11RenderContextBuffer
    {
        private readonly int _frameIndex;

        public Direct3D11GammaSeriesRenderBuffer(int iMemoryREquired, Device device, Effect effect) : base(iMemoryREquired, device, effect)
        {
        }

        public override void Initialize()
        {
            // Same 16-byte position, colour and float layout as the other coloured-vertex buffers,
            // checked against technique 0's signature.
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

        

        public void RenderGammaSeriesFilled(List<Point> points, List<Point> gammaPoints, List<uint> colors)
        {
            if (_vertexBufferStream == null)
                throw new InvalidOperationException();

            var trianglVertexStride = 6;
            // triangleStride counts points per range: capacity / 6 segments plus the shared end
            // point. Consecutive ranges overlap by one point so the fill has no gap at the seam.
            var triangleStride = (_maxVertexCount / trianglVertexStride) + 1;
            var iStartIndex = 0;
            var iCount = (points.Count - 1) * trianglVertexStride;

            // Example with a capacity of 600 and 250 points: 1494 vertices are needed; ranges of
            // 101 points start at 0 and at 100 (600 vertices each), leaving 294 vertices from
            // index 200.
            while (iCount > _maxVertexCount)
            {
                RenderGammaSeriesFilledRange(points, gammaPoints, colors, iStartIndex, triangleStride);
                iStartIndex += triangleStride - 1;
                iCount -= (triangleStride - 1) * trianglVertexStride;
                End();
                Begin();
            }

            // The loop leaves at most a buffer's worth, so the clamp to the last point takes
            // effect and iTriangles is the number of points left; in the example 249 − 200 + 1 =
            // 50 points, 49 segments, 294 vertices.
            var iLast = iStartIndex + triangleStride;
            if (iLast > points.Count - 1)
                iLast = points.Count - 1;

            var iTriangles = iLast - iStartIndex + 1;
            RenderGammaSeriesFilledRange(points, gammaPoints, colors, iStartIndex, iTriangles);
        }

        public void RenderGammaSeriesFilledRange(List<Point> points, List<Point> gammaPoints, List<uint> colors, int iStartIndex, int iCount)
        {
            var otherConst = new DrawingConstantsForShaders
            {
                ViewportHeight = ViewportSize.Height,
                ViewportWidth = ViewportSize.Width,
                HalfOfThickness = (float)Math.PI,           
            };

            otherConst.Color = new SharpDX.Vector4(1, 1, 1, 1);

            var pointsT = points;
            var colorsT = colors;

            var currentIndex = _currentVertexIndex;
            var trianglVertexStride = 6;
            // iCount counts points here, so a range of n points gives n − 1 quads of 6 vertices
            // each.
            var iLength = (iCount - 1) * trianglVertexStride;

            // Flush so the whole range fits; currentIndex is re-read so StartVertex points into
            // the new buffer.
            if (VertexCountRemainingInBuffer < iLength)
            {
                End();
                Begin();
                currentIndex = _currentVertexIndex;
            }

            var point1 = new PointUtil.Line();
            var point2 = new PointUtil.Line();

            // Segment i becomes a quad between points i..i+1 and gammaPoints i..i+1, split into
            // triangles (p[i], p[i+1], g[i+1]) and (g[i], g[i+1], p[i]), both in colors[i]. points
            // and gammaPoints need iStartIndex + iCount entries and colors one fewer.
            for (var i = iStartIndex; i < iStartIndex + iCount - 1; i++)
            {
                point1 = new PointUtil.Line(pointsT[i], pointsT[i + 1]);
                point2 = new PointUtil.Line(gammaPoints[i], gammaPoints[i + 1]);
                
                AddColoredVertex(point1.X1, point1.Y1, colorsT[i]);
                AddColoredVertex(point1.X2, point1.Y2, colorsT[i]);
                AddColoredVertex(point2.X2, point2.Y2, colorsT[i]);
                AddColoredVertex(point2.X1, point2.Y1, colorsT[i]);
                AddColoredVertex(point2.X2, point2.Y2, colorsT[i]);
                AddColoredVertex(point1.X1, point1.Y1, colorsT[i]);

            }

            _primitives.Add(new PrimitiveInfo
            {
                RenderingTechniqueIndex = RenderingTechniqueIndex2D.Render_ColorTriangles,
                PrimitiveType = PrimitiveTopology.TriangleList,
                StartVertex = currentIndex,
                VertexCount = iLength,
                DrawingConstantsForShaders = otherConst,
                ShaderResourceView = null,
            });
        }

        

        public void RenderColorTriangles(List<Point> points, List<double> heights, List<uint> colors)
        {
            if (_vertexBufferStream == null)
                throw new InvalidOperationException();
                
            var otherConst = new DrawingConstantsForShaders
                {
                    ViewportHeight = ViewportSize.Height,
                    ViewportWidth = ViewportSize.Width,
                    HalfOfThickness = (float)Math.PI,    
                };
            
            otherConst.Color = new SharpDX.Vector4(1, 1, 1, 1);
            
            
            
            var pointsT = points;
            var colorsT = colors;
            
            var currentIndex = _currentVertexIndex;
            // Vertex count for n points: 3 for the opening triangle, 6 per joint (n − 2 of them)
            // and 3 for the closing triangle, giving 6(n − 2) + 6; for 3 points that is 12.
            var iLength = ((pointsT.Count - 2) * 6) + 6;
            

            if (VertexCountRemainingInBuffer < iLength)
            {
                End();
                Begin();
                currentIndex = _currentVertexIndex;
            }

            var point1 = new PointUtil.Line();
            var point2 = new PointUtil.Line(); 
            var point3 = new PointUtil.Line(); 
            var point4 = new PointUtil.Line(); 
            var point5 = new Point(); 
            var point6 = point5;
            
            
            // Each pass looks at segments i and i+1 and their offset lines, so the band for
            // segment k is built from the second triangle of pass k − 1 and the first of pass k,
            // both in colors[k].
            for (var i = 0; i < pointsT.Count - 2; i++)
            {
                point1 = new PointUtil.Line(pointsT[i], pointsT[i + 1]);
                point3 = AdjacentLine(point1, heights[i], heights[i + 1]);
                
                point2 = new PointUtil.Line(pointsT[i + 1], pointsT[i + 2]);
                point4 = AdjacentLine(point2, heights[i + 1], heights[i + 2]);
                
                // Where the two offset lines cross, both are trimmed to the crossing so
                // neighbouring bands meet at one mitred corner; when they do not intersect, the
                // joint falls back to the start of the next offset line.
                if (CalculateLineIntersectionPoint(point3, point4, out point5))
                {
                    point3.X2 = point5.X;
                    point3.Y2 = point5.Y;
                    point4.X1 = point5.X;
                    point4.Y1 = point5.Y;
                }
                else
                {
                    point5.X = point4.X1;
                    point5.Y = point4.Y1;
                } 
                
                // After the first pass the offset line starts at the previous joint (point6),
                // keeping adjacent bands joined.
                if (i != 0)
                {
                    point3.X1 = point6.X;
                    point3.Y1 = point6.Y;
                }
                
                // Only the first pass closes the start of segment 0, with the triangle (offset
                // start, p0, p1).
                if (i == 0)
                {
                    AddColoredVertex(point3.X1, point3.Y1, colorsT[i]);
                    AddColoredVertex(point1.X1, point1.Y1, colorsT[i]);
                    AddColoredVertex(point1.X2, point1.Y2, colorsT[i]);
                }
                
                AddColoredVertex(point3.X1, point3.Y1, colorsT[i]);
                AddColoredVertex(point3.X2, point3.Y2, colorsT[i]);
                AddColoredVertex(point1.X2, point1.Y2, colorsT[i]);
                
                AddColoredVertex(point2.X1, point2.Y1, colorsT[i + 1]);
                AddColoredVertex(point2.X2, point2.Y2, colorsT[i + 1]);
                AddColoredVertex(point4.X1, point4.Y1, colorsT[i + 1]);


                // On the last pass the final segment's band is closed with (joint, offset end,
                // last point).
                if (i+3 == pointsT.Count)
                {
                    AddColoredVertex(point4.X1, point4.Y1, colorsT[i + 1]);
                    AddColoredVertex(point4.X2, point4.Y2, colorsT[i + 1]);
                    AddColoredVertex(point2.X2, point2.Y2, colorsT[i + 1]);
                }
                
                point1 = point2;
                point3 = point4;
                point6 = point5;
            }
            
            _primitives.Add(new PrimitiveInfo
            {
                RenderingTechniqueIndex = RenderingTechniqueIndex2D.Render_ColorTriangles,
                PrimitiveType = PrimitiveTopology.TriangleList,
                StartVertex = currentIndex,
                VertexCount = iLength,
                DrawingConstantsForShaders = otherConst,
                ShaderResourceView = null,
            });
        }

        /// <summary>
        /// Writes each line as A·x + B·y = C, with A = y2 − y1, B = x1 − x2 and C = A·x1 + B·y1,
        /// and solves the pair by Cramer's rule. Returns false with point (0,0) when either line
        /// has zero length or the determinant is zero (parallel lines). Example: (0,0)–(2,2) gives
        /// A=2, B=−2, C=0; (0,2)–(2,0) gives A=−2, B=−2, C=−4; determinant −8; x = (−2·0 −
        /// (−2)(−4)) / −8 = 1 and y = (2·(−4) − (−2)·0) / −8 = 1.
        /// </summary>
        private bool CalculateLineIntersectionPoint(PointUtil.Line lineA, PointUtil.Line lineB, out Point point)
        {
            var a1 = lineA.X1;
            var b1 = lineA.Y1;
            var a2 = lineA.X2;
            var b2 = lineA.Y2;
            var c1 = lineB.X1;
            var d1 = lineB.Y1;
            var c2 = lineB.X2;
            var d2 = lineB.Y2;
            var tanA = b2 - b1; 
            var invertedTanA = a1 - a2;    
            var constantA = (tanA * a1) + (invertedTanA * b1);
            var tanB = d2 - d1; 
            var invertedTanB = c1 - c2;    
            var constantB = (tanB * c1) + (invertedTanB * d1);
            var determinate = (tanA * invertedTanB) - (tanB * invertedTanA);
            point = new Point(); 
            
            if (tanA == 0 && invertedTanA == 0)
            {
                return false;
            }
            
            if (tanB == 0 && invertedTanB == 0)
            {
                return false;
            }
        
            if (determinate == 0)
            {
                return false;
            }
            point.X = ((invertedTanB * constantA) - (invertedTanA * constantB)) / determinate;
            point.Y = ((tanA * constantB) - (tanB * constantA)) / determinate;
            return true;
        }
        
        /// <summary>
        /// Shifts a segment along its unit normal (−dy, dx), moving the start by startHeight and
        /// the end by endHeight. Example: (0,0)–(10,0) with heights 2 and 3 gives (0,2)–(10,3). The
        /// normal is computed in float precision.
        /// </summary>
        private PointUtil.Line AdjacentLine(PointUtil.Line line, double startHeight, double endHeight)
        {
            var tempLine = new PointUtil.Line();
            var lineVec = new DxPoint((float)(line.X2 - line.X1), (float)(line.Y2 -line.Y1));
            var normalVec = new DxPoint(-lineVec.Y, lineVec.X);
            normalVec.Normalize();
            
            tempLine.X1 = line.X1 + (normalVec.X * startHeight);
            tempLine.Y1 = line.Y1 + (normalVec.Y * startHeight);
            tempLine.X2 = line.X2 + (normalVec.X * endHeight);
            tempLine.Y2 = line.Y2 + (normalVec.Y * endHeight);

            return tempLine;
        }
    }
}
