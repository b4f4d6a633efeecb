/*
 * Builds vertex batches for vertical runs of coloured cells at a single x position, for a shader
 * technique fed point-list vertices made of a 2D position and a packed colour. Each method writes
 * one vertex per colour through the base class's UpdateLineBufferWithConvertedPoints, after
 * scaling alpha by an opacity factor. It then records RenderParamsBatch entries that say which
 * vertex range to draw and with what thickness. The stacked and min/max variants split the span
 * evenly and merge with the previous batch when thickness matches. The transparent variant emits
 * one single-vertex batch per cell with that cell's own height.
 */
using System.Collections.Generic;
using System.Windows;

using SciChart.Data;

using Device = SharpDX.Direct3D11.Device;
using Effect = SharpDX.Direct3D11.Effect;
using InputElement = SharpDX.Direct3D11.InputElement;
using InputLayout = SharpDX.Direct3D11.InputLayout;
using PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology;
using ShaderBytecode = SharpDX.D3DCompiler.ShaderBytecode;
using Vector2 = SharpDX.Vector2;

namespace SciChart.Drawing.DirectX.Context
{
    internal class LineBuilderWorker : BaseBuilderWorker
    {
        public LineBuilderWorker(int bufferSize, Device device, Effect effect) : base(bufferSize, device, effect)
        {
        }

        public override void InitializeInputLayout()
        {
            // The input layout is validated against the signature of pass 0 of the technique at
            // index 16, so the element names here must match that pass's input.
            ShaderBytecode shaderBytecode = _effect.GetTechniqueByIndex(16).GetPassByIndex(0).Description.Signature;

            // Vertex layout: two floats for POSITION at offset 0, then four colour bytes for COLOR
            // at offset Vector2.SizeInBytes (8).
            _inputLayout = new InputLayout(_device, (byte[])shaderBytecode, new[]
            {
                new InputElement("POSITION", 0, SharpDX.DXGI.Format.R32G32_Float, 0, 0),
                new InputElement("COLOR", 0, SharpDX.DXGI.Format.B8G8R8A8_UNorm, Vector2.SizeInBytes, 0)
            });
        }

        public override int GetStride()
        {
            // 8 bytes of position plus 4 bytes of colour gives a stride of 12, which must agree
            // with the input layout offsets.
            return Vector2.SizeInBytes + 4; // vertex + color
        }

        public void AddVLines(int x3, int[] yRange, IList<int> yCoordValues, double opacity, bool isStacked, bool isVector)
        {
            if (isStacked)
            {
                this.AddStackedVLines(x3, yRange, yCoordValues, opacity, isVector);
            }
            else
            {
                this.AddTransparentVLines(x3, yRange, yCoordValues, opacity, isVector);
            }
        }

        /// <summary>
        /// yRange supplies only its first and last entries as the span, which is divided evenly
        /// among the colours. For example, yRange from 10 to 50 with four colours gives a height of
        /// 10 and vertices at y = 10, 20, 30 and 40.
        /// </summary>
        public void AddStackedVLines(int x3, int[] yRange, IList<int> yCoordValues, double opacity, bool isVector)
        {
            int minYCoord = yRange[0];
            int maxYCoord = yRange[yRange.Length - 1];

            int coordValuesCount = yCoordValues.Count;
            // With an empty colour list the float division yields a non-finite height, and no
            // vertices are written.
            float areaHeight = (float)(maxYCoord - minYCoord) / coordValuesCount;
            
            // if required space is greater than buffer size, resize the buffer
            if (_maxVertexCount < coordValuesCount)
            {
                ResizeBuffer();
                InitializeBuffer();
            }

            float beginY = minYCoord;
            // Captured before writing so a new batch starts at this call's first vertex.
            int verticalOffset = _currentOffset;

            for (int i = 0; i < coordValuesCount; i++)
            {
                Point point = new Point(x3, beginY);

                int color = yCoordValues[i];
                
                color = ApplyOpacity(color, opacity);

                UpdateLineBufferWithConvertedPoints(point, color);
             
                beginY += areaHeight;
            }

            if (_activeBatches.Count >= 1)
            {
                var lastHLineBatch = _activeBatches[_activeBatches.Count - 1];

                // Extending the last batch's VertexCount covers the new vertices only when they
                // follow that batch's vertices directly in the buffer, as exact float equality of
                // the thickness is the only check here.
                if (lastHLineBatch.Parameters.Thickness == areaHeight)
                {
                    // The last line batch has the same stroke and this vline has same thickness as the previous one.
                    lastHLineBatch.VertexCount += coordValuesCount;
                    return;
                }
            }
            LineBatchParameters hlineBatch = new LineBatchParameters
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width,
                Opacity = 1f,
                Thickness = areaHeight
            };

            var batch = new RenderParamsBatch
            {
                InstanceData = SharedConstants.InstanceData_VLine_LineLinearGradientBrush,
                Topology = PrimitiveTopology.PointList,
                VertexOffset = verticalOffset,
                VertexCount = coordValuesCount,
                Parameters = hlineBatch
            };
            _activeBatches.Add(batch);
        }

        /// <summary>
        /// Unlike the stacked variant, each cell takes its height from consecutive yRange entries,
        /// so yRange must hold at least one more entry than yCoordValues. For example, yRange [0,
        /// 5, 15] with two colours gives vertices at y = 0 and 5 with thicknesses 5 and 10.
        /// </summary>
        public void AddTransparentVLines(int x3, int[] yRange, IList<int> yCoordValues, double opacity, bool isVector)
        {
            int minYCoord = yRange[0];
            int maxYCoord = yRange[yRange.Length - 1];

            // A zero-height span produces no vertices and no batches.
            if (minYCoord == maxYCoord)
            {
                return;
            }
            int coordValuesCount = yCoordValues.Count;
            
            // if required space is greater than buffer size, resize the buffer
            if (_maxVertexCount < coordValuesCount)
            {
                ResizeBuffer();
                InitializeBuffer();
            }

            int verticalOffset = _currentOffset;
            float beginY = minYCoord;

            ColoredVertex[] planeVertices = new ColoredVertex[coordValuesCount];

            for (int i = 0; i < coordValuesCount; i++)
            {
                LineBatchParameters batchHLines = new LineBatchParameters
                {
                    ViewportHeight = (float)ViewportSize.Height,
                    ViewportWidth = (float)ViewportSize.Width,
                    Opacity = 1f,
                    Thickness = yRange[i + 1] - yRange[i]
                };

                // The vertex is placed at the top of the cell, before beginY is advanced by that
                // cell's height.
                Point point = new Point(x3, beginY);

                float lineWithThickness = yRange[i + 1] - yRange[i];
                beginY += lineWithThickness;

                int color = yCoordValues[i];

                color = ApplyOpacity(color, opacity);

                UpdateLineBufferWithConvertedPoints(point, color);

                planeVertices[i] = new ColoredVertex {ColorArgb = color, X = x3, Y = beginY};
                // One batch is added per cell, and each batch covers only that cell's vertex.
                var batch = new RenderParamsBatch
                {
                    InstanceData = SharedConstants.InstanceData_VLine_LineLinearGradientBrush,
                    Topology = PrimitiveTopology.PointList,
                    VertexOffset = verticalOffset + i,
                    VertexCount = 1,
                    Parameters = batchHLines
                };
                _activeBatches.Add(batch);
            }
        }

        /// <summary>
        /// Same even split and batch merging as AddStackedVLines, but the span comes from explicit
        /// minimum and maximum values instead of a yRange array.
        /// </summary>
        public void AddVLines(int x3, int minYCoordValue, int maxYCoordValue, IList<int> yCoordValues, double opacity, bool isVector)
        {
            int coordValuesCount = yCoordValues.Count;
            float areaHeight = (float)(maxYCoordValue - minYCoordValue) / coordValuesCount;

            // if required space is greater than buffer size, resize the buffer
            if (_maxVertexCount < coordValuesCount)
            {
                ResizeBuffer();
                InitializeBuffer();
            }

            float beginY = minYCoordValue;
            int verticalOffset = _currentOffset;
            for (int i = 0; i < coordValuesCount; i++)
            {
                Point point = new Point(x3, beginY);
                int color = yCoordValues[i];
                
                color = ApplyOpacity(color, opacity);

                UpdateLineBufferWithConvertedPoints(point, color);
              
                beginY += areaHeight;
            }

            if (_activeBatches.Count >= 1)
            {
                var lastHLineBatch = _activeBatches[_activeBatches.Count - 1];

                if (lastHLineBatch.Parameters.Thickness == areaHeight)
                {
                    // The last line batch has the same stroke and this vline has same thickness as the previous one.
                    lastHLineBatch.VertexCount += coordValuesCount;
                    return;
                }
            }

            LineBatchParameters hlineBatch = new LineBatchParameters
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width,
                Opacity = 1f,
                Thickness = areaHeight
            };
            var batch = new RenderParamsBatch
            {
                InstanceData = SharedConstants.InstanceData_VLine_LineLinearGradientBrush,
                Topology = PrimitiveTopology.PointList,
                VertexOffset = verticalOffset,
                VertexCount = coordValuesCount,
                Parameters = hlineBatch
            };
            _activeBatches.Add(batch);
        }

        /// <summary>
        /// Scales only the top (alpha) byte and keeps RGB. For example, 0x80FF0000 with opacity 0.5
        /// has alpha 128, which becomes 64, giving 0x40FF0000.
        /// </summary>
        private static int ApplyOpacity(int color, double opacity)
        {
            // The mask is a long, so the int colour is widened first; for a negative colour the
            // sign-extended bits are masked off, and the shift still yields 0 to 255.
            int a = (int) ((color & 0xff000000L) >> 24 );
            a = (int) (a*opacity);
            color = (color & 0x00FFFFFF) | ((a&0xFF)<< 24);
            return color;
        }
    }
}
