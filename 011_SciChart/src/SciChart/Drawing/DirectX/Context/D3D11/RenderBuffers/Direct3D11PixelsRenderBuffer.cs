/*
 * Queues heatmap columns as coloured point vertices, one per cell, with a width constant of 1 and
 * a height constant per cell. The uniform paths space cells evenly between the first and last y
 * and merge into the previous primitive when the cell height matches. The non-uniform path reads
 * each cell's height from neighbouring y coordinates and records one primitive per cell. Every
 * colour has its alpha scaled by opacity through MultiplyAlpha before being stored.
 */
using System.Collections.Generic;
using System.Windows;

using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

using SciChart.Data;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Drawables;
using SciChart.Drawing.Utility;

namespace SciChart.Drawing.DirectX.Context.D3D11.RenderBuffers
{
    internal class Direct3D11PixelsRenderBuffer : Direct3D11RenderContextBuffer
    {
        public Direct3D11PixelsRenderBuffer(int iMemoryREquired, Device device, Effect effect) : base(iMemoryREquired, device, effect)
        {
        }

        public override void Initialize()
        {
            // Layout is checked against technique 16's signature: an 8-byte position and a 4-byte
            // BGRA colour, 12 bytes per vertex as GetVertexByteSize reports.
            var shaderBytecode = _effect.GetTechniqueByIndex(16).GetPassByIndex(0).Description.Signature;

            _inputLayout = new InputLayout(
                _device,
                shaderBytecode,
                new[]
                    {
                        new InputElement("POSITION", 0, SharpDX.DXGI.Format.R32G32_Float, 0, 0),
                        new InputElement("COLOR", 0, SharpDX.DXGI.Format.B8G8R8A8_UNorm, Vector2.SizeInBytes, 0),
                    });
        }

        public override int GetVertexByteSize()
        {
            return Vector2.SizeInBytes + 4;
        }

        public void DrawPixelsVertically(int x, int[] yCoordinates, IList<int> pixelColorsArgb, double opacity, bool isUniform, bool yAxisIsFlipped)
        {
            // isUniform picks even spacing from the first and last y, or per-cell heights from
            // each gap.
            if (isUniform)
            {
                DrawUniformHeatmap(x, yCoordinates, pixelColorsArgb, opacity, yAxisIsFlipped);
                return;
            }

            DrawNonUniformHeatmap(x, yCoordinates, pixelColorsArgb, opacity, yAxisIsFlipped);
        }

        public void DrawUniformHeatmap(int x, int[] yCoordinates, IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
        {
            // Only the first and last y entries are used and cells divide the span evenly.
            // Example: y from 0 to 100 with 4 colours gives cells of 25 placed at 0, 25, 50 and
            // 75. A last y below the first gives a negative size and the cells step downward.
            var yStartBottom = yCoordinates[0];
            var yEndTop = yCoordinates[yCoordinates.Length - 1];

            var pixelCount = pixelColorsArgb.Count;
            var pixelSize = (float)(yEndTop - yStartBottom) / pixelCount;

            // Flush so the whole column fits in one buffer and its vertices stay contiguous.
            if (VertexCountRemainingInBuffer < pixelCount)
            {
                End();
                Begin();
            }

            var currentY = (float)yStartBottom;

            var currentIndex = _currentVertexIndex;
            for (var i = 0; i < pixelCount; i++)
            {
                var point = new Point(x, currentY);
                var index = i;
                var pixelColor = pixelColorsArgb[index];
                pixelColor = MultiplyAlpha(pixelColor, opacity);
                AddColoredVertex(point, pixelColor);

                currentY += pixelSize;
            }

            // If the last primitive has the same cell height, this column's vertices are appended
            // to its range rather than recorded separately, so columns of equal spacing collapse
            // into one draw. The match checks only the height constant.
            if (_primitives.Count >= 1)
            {
                var fisrstBatch = _primitives[_primitives.Count - 1]; // we could access last
                if (fisrstBatch.DrawingConstantsForShaders.SpriteOrPrimitiveHeight == (float)pixelSize)
                {
                    fisrstBatch.VertexCount += pixelCount;
                    return;
                }
            }

            var otherConst = new DrawingConstantsForShaders
                                {
                                    ViewportHeight = ViewportSize.Height,
                                    ViewportWidth = ViewportSize.Width,
                                    SpriteOrPrimitiveWidth = 1,
                                    SpriteOrPrimitiveHeight = (float)pixelSize
                                };

            _primitives.Add(new PrimitiveInfo
                                {
                                    RenderingTechniqueIndex = RenderingTechniqueIndex2D.Render_Pixels,
                                    PrimitiveType = PrimitiveTopology.PointList,
                                    StartVertex = currentIndex,
                                    VertexCount = pixelCount,
                                    DrawingConstantsForShaders = otherConst,
                                });
        }

        /// <summary>
        /// Each cell takes its height from the gap between neighbouring y coordinates, so
        /// yCoordinates needs pixelCount+1 entries.
        /// </summary>
        public void DrawNonUniformHeatmap(int x, int[] yCoordinates, IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
        {
            var yStartBottom = yCoordinates[0];
            var yEndTop = yCoordinates[yCoordinates.Length - 1];
            // A zero span draws nothing.
            if (yStartBottom == yEndTop)
                return;
            var pixelCount = pixelColorsArgb.Count;

            if (VertexCountRemainingInBuffer < pixelCount)
            {
                End();
                Begin();
            }

            // Each cell becomes its own one-vertex primitive because the height constant differs
            // per cell; StartVertex is currentIndex + i. Example: y [0, 10, 30] with two colours
            // places cells at 0 with height 10 and at 10 with height 20.
            var currentIndex = _currentVertexIndex;

            var currentY = (float)yStartBottom;
            for (var i = 0; i < pixelCount; i++)
            {
                var pixelHeight = yCoordinates[i + 1] - yCoordinates[i];

                var otherConst = new DrawingConstantsForShaders
                {
                    ViewportHeight = ViewportSize.Height,
                    ViewportWidth = ViewportSize.Width,
                    SpriteOrPrimitiveWidth = 1,
                    SpriteOrPrimitiveHeight = pixelHeight
                };

                var point = new Point(x, currentY);
                currentY += pixelHeight;

                var pixelColor = pixelColorsArgb[i];
                pixelColor = MultiplyAlpha(pixelColor, opacity);
                AddColoredVertex(point, pixelColor);

                _primitives.Add(new PrimitiveInfo
                                    {
                                        RenderingTechniqueIndex = RenderingTechniqueIndex2D.Render_Pixels,
                                        PrimitiveType = PrimitiveTopology.PointList,
                                        StartVertex = currentIndex + i,
                                        VertexCount = 1,
                                        DrawingConstantsForShaders = otherConst,
                                    });
            }
        }

        /// <summary>
        /// Same steps as DrawUniformHeatmap, but the span is passed directly as yStartBottom and
        /// yEndTop instead of being read from an array.
        /// </summary>
        public void DrawPixelsVertically(int x, int yStartBottom, int yEndTop, IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
        {
            var pixelCount = pixelColorsArgb.Count;
            var pixelSize = (float)(yEndTop - yStartBottom) / pixelCount;

            if (VertexCountRemainingInBuffer < pixelCount)
            {
                End();
                Begin();
            }

            var currentY = (float)yStartBottom;

            var currentIndex = _currentVertexIndex;
            for (var i = 0; i < pixelCount; i++)
            {
                var point = new Point(x, currentY);
                var index = i;
                var pixelColor = pixelColorsArgb[index];
                pixelColor = MultiplyAlpha(pixelColor, opacity);
                AddColoredVertex(point, pixelColor);

                currentY += pixelSize;
            }

            if (_primitives.Count >= 1)
            {
                var fisrstBatch = _primitives[_primitives.Count - 1]; // we could access last
                if (fisrstBatch.DrawingConstantsForShaders.SpriteOrPrimitiveHeight == (float)pixelSize)
                {
                    fisrstBatch.VertexCount += pixelCount;
                    return;
                }
            }

            var otherConst = new DrawingConstantsForShaders
            {
                ViewportHeight = ViewportSize.Height,
                ViewportWidth = ViewportSize.Width,
                SpriteOrPrimitiveWidth = 1,
                SpriteOrPrimitiveHeight = (float)pixelSize
            };

            _primitives.Add(new PrimitiveInfo
            {
                RenderingTechniqueIndex = RenderingTechniqueIndex2D.Render_Pixels,
                PrimitiveType = PrimitiveTopology.PointList,
                StartVertex = currentIndex,
                VertexCount = pixelCount,
                DrawingConstantsForShaders = otherConst,
            });
        }

        /// <summary>
        /// Takes bits 24–31 as alpha, scales it by opacity with truncation toward zero, and puts it
        /// back over the untouched lower 24 bits. Example: alpha 128 with opacity 0.5 becomes 64
        /// while the colour channels stay the same.
        /// </summary>
        private static int MultiplyAlpha(int pixelColor, double opacity)
        {
            var alpha = (int)((pixelColor & 0b1111_1111_0000_0000_0000_0000_0000_0000) >> 24);
            alpha = (int)(alpha * opacity);
            pixelColor = pixelColor & 0b0000_0000_1111_1111_1111_1111_1111_1111 | alpha << 24;
            return pixelColor;
        }
    }
}
