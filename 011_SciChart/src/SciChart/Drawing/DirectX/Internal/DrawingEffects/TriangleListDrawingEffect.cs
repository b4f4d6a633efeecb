/*
 * Draws columns of coloured cells as point-list vertices of two floats and a BGRA colour. Each
 * cell gets one vertex at x and its starting y, and the cell width and height are passed to the
 * shader as MaxRectWidth and MaxRectHeight. DrawFastTriangleWithNaN and the startY/endY overload
 * space the cells evenly and can extend the previous task when its height matches.
 * DrawFastTriangleInternal takes each cell's height from the y array and queues one task per cell.
 * Every colour's alpha is scaled by opacity through ApplyOpacity.
 */
using System;
using System.Collections.Generic;

using SciChart.Data;
using SciChart.Drawing.Utility;

using SharpDX;
using SharpDX.Direct3D11;

using Buffer = SharpDX.Direct3D11.Buffer;
using Device = SharpDX.Direct3D11.Device;
using Point = System.Windows.Point;
using SharpDX.D3DCompiler;
using SharpDX.DXGI;
using SharpDX.Direct3D;

namespace SciChart.Drawing.DirectX.Internal.DrawingEffects
{
    internal class TriangleListDrawingEffect : BaseDrawingEffect2
    {
        public TriangleListDrawingEffect(int shaderResourceViewPointer, Device device, Effect effect) : base(shaderResourceViewPointer, device, effect)
        {
        }

        public override void InitVertexLayout()
        { 
            // The input layout is matched against technique 16, pass 0 of the effect.
            var shaderSignature = _effect.GetTechniqueByIndex(16).GetPassByIndex(0).Description.Signature;

            // Colour sits at byte 8, after the two-float position, giving the 12-byte vertex
            // returned by GetVertexSize.
            _vertexLayout = new InputLayout(_device, shaderSignature, new[]
            {
                new InputElement("POSITION", 0, Format.R32G32_Float, 0, 0),
                new InputElement("COLOR", 0, Format.B8G8R8A8_UNorm, SharpDX.Vector2.SizeInBytes, 0),
            });
        }

        public override int GetVertexSize()
        {
            return SharpDX.Vector2.SizeInBytes + 4;
        }

        /// <summary>
        /// hasNan selects the evenly spaced path, which reads only the first and last y. Otherwise
        /// each cell takes its own height from consecutive y values.
        /// </summary>
        public void DrawFastTriangle(int x, int[] y, IList<int> c, double opacity, bool hasNan, bool isSteppedArea)
        {
            if (hasNan)
            {
                DrawFastTriangleWithNaN(x, y, c, opacity, isSteppedArea);
            }
            else
            {
                DrawFastTriangleInternal(x, y, c, opacity, isSteppedArea);
            }
        }

        /// <summary>
        /// Spreads count = c.Count cells evenly between y[0] and the last y. For y from 0 to 100
        /// with 4 colours, diff is 25 and the vertices sit at 0, 25, 50 and 75.
        /// </summary>
        public void DrawFastTriangleWithNaN(int x, int[] y, IList<int> c, double opacity, bool isSteppedArea)
        {
            var startY = y[0];
            var endY = y[y.Length - 1];
            var count = c.Count;
            // The division is in float, so fractional spacing is kept.
            var diff = (float)(endY - startY) / count;

            if (_lastVertexWriteIdx >= VertexPerCall - count) // hack
            {
                SubmitDeferred();
                EnsureCpuBuffer_AddNewCpuBuffer();
            }

            float y1 = startY;
            var start = _firstVertexIndexInCpuBuffer;
            VertexShaderConstants vertexShaderConstants;
            for (int i = 0; i < count; i++)
            {
                var point = new Point(x, y1);

                // Apply opacity
                var color = c[i];
                color = ApplyOpacity(color, opacity);

                AddVertex(point, color);

                // Inc
                y1 += diff;
            }

            // When the last queued task has the same cell height, its PrimitiveCount grows by
            // count instead of a new task being added. The test is an exact float comparison.
            if (_currentDrawTasks.Count >= 1)
            {
                var lastTask = _currentDrawTasks[_currentDrawTasks.Count - 1];
                if (lastTask.VertexShaderConstants.MaxRectHeight == diff)
                {
                    lastTask.PrimitiveCount += count;
                    return;
                }
            }

            {
                vertexShaderConstants = new VertexShaderConstants();
                vertexShaderConstants.OutputHeight = (float)SurfaceSize.Height;
                vertexShaderConstants.OutputWidth = (float)SurfaceSize.Width;
                vertexShaderConstants.MaxRectWidth = 1f;
                vertexShaderConstants.MaxRectHeight = diff;

                _currentDrawTasks.Add(new D3D11DrawTask()
                {
                    DrawingTaskKind = DrawingTaskKind.TriangleList,
                    Topology = PrimitiveTopology.PointList,
                    StartIndex = start,
                    PrimitiveCount = count,
                    VertexShaderConstants = vertexShaderConstants,
                    ShaderResourceView = null,
                });
            }
        }

        /// <summary>
        /// Here the cells have variable height, taken from consecutive y values, so y needs at
        /// least count+1 entries. Opacity is applied to each colour as on the other paths.
        /// </summary>
        public void DrawFastTriangleInternal(int x, int[] y, IList<int> c, double opacity, bool isSteppedArea)
        {
            // A column whose ends coincide has no height and draws nothing.
            var startY = y[0];
            var endY = y[y.Length - 1];
            if (startY == endY)
            {
                return;
            }

            var count = c.Count;

            if (_lastVertexWriteIdx >= VertexPerCall - count) // hack
            {
                SubmitDeferred();
                EnsureCpuBuffer_AddNewCpuBuffer();
            }

            var start = _firstVertexIndexInCpuBuffer;
            // Each vertex sits at the top of its cell before y1 advances. For y = [0, 10, 30] and
            // two colours, the points are at 0 and 10, with heights 10 and 20.
            float y1 = startY;
            var coloredVertices = new ColoredVertex[count];
            for (int i = 0; i < count; i++)
            {
                var step = y[i + 1] - y[i];
                var vertexShaderConstants = new VertexShaderConstants();
                vertexShaderConstants.OutputHeight = (float)SurfaceSize.Height;
                vertexShaderConstants.OutputWidth = (float)SurfaceSize.Width;
                vertexShaderConstants.MaxRectWidth = 1f;
                vertexShaderConstants.MaxRectHeight = step;

                var point = new Point(x, y1);
                y1 += step;

                var color = c[i];
                color = ApplyOpacity(color, opacity);
                AddVertex(point, color);

                coloredVertices[i] = new ColoredVertex()
                {
                    ColorArgb = color,
                    X = x,
                    Y = y1,
                };

                // One task is added per colour, and each one spans only its own vertex, with the
                // step height of its own cell.
                _currentDrawTasks.Add(new D3D11DrawTask()
                {
                    DrawingTaskKind = DrawingTaskKind.TriangleList,
                    Topology = PrimitiveTopology.PointList,
                    StartIndex = start + i,
                    PrimitiveCount = 1,
                    VertexShaderConstants = vertexShaderConstants,
                    ShaderResourceView = null,
                });
            }
        }

        /// <summary>
        /// Gives the same evenly spaced fill as DrawFastTriangleWithNaN, but takes the column ends
        /// directly instead of reading them from an array.
        /// </summary>
        public void DrawFastTriangle(int x, int startY, int endY, IList<int> c, double opacity, bool isSteppedArea)
        {
            var count = c.Count;
            var diff = (float)(endY - startY) / count;

            if (_lastVertexWriteIdx >= VertexPerCall - count) // hack
            {
                SubmitDeferred();
                EnsureCpuBuffer_AddNewCpuBuffer();
            }

            float y1 = startY;
            var start = _firstVertexIndexInCpuBuffer;
            for (int i = 0; i < count; i++)
            {
                var point = new Point(x, y1);

                // Apply opacity
                var color = c[i];
                color = ApplyOpacity(color, opacity);

                AddVertex(point, color);

                // Inc
                y1 += diff;
            }

            if (_currentDrawTasks.Count >= 1)
            {
                var lastTask = _currentDrawTasks[_currentDrawTasks.Count - 1];
                if (lastTask.VertexShaderConstants.MaxRectHeight == diff)
                {
                    lastTask.PrimitiveCount += count;
                    return;
                }
            }

            var vertexShaderConstants = new VertexShaderConstants();
            vertexShaderConstants.OutputHeight = (float)SurfaceSize.Height;
            vertexShaderConstants.OutputWidth = (float)SurfaceSize.Width;
            vertexShaderConstants.MaxRectWidth = 1f;
            vertexShaderConstants.MaxRectHeight = diff;

            _currentDrawTasks.Add(new D3D11DrawTask()
            {
                DrawingTaskKind = DrawingTaskKind.TriangleList,
                Topology = PrimitiveTopology.PointList,
                StartIndex = start,
                PrimitiveCount = count,
                VertexShaderConstants = vertexShaderConstants,
                ShaderResourceView = null,
            });
        }

        /// <summary>
        /// Keeps the RGB bits and replaces the top byte with the old alpha times opacity,
        /// truncated. The long mask yields an alpha of 0..255 even when the sign bit is set. For
        /// example, 0x80FF0000 with opacity 0.5 has alpha 128, which becomes 64 and returns
        /// 0x40FF0000.
        /// </summary>
        private static int ApplyOpacity(int color, double opacity)
        {
            var alpha = (int)((color & 0xFF000000L) >> 24);
            alpha = (int)(alpha * opacity);
            color = color & 0x00FFFFFF | alpha << 24;
            return color;
        }
    }
}
