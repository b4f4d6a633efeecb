/*
 * Queues coloured point sprites for a Direct3D 11 draw. DrawColorSprites copies a slice of
 * ColoredVertex data into the shared vertex buffer and records one point-list primitive carrying
 * the sprite's texture and size. Slices larger than the buffer are cut into buffer-sized chunks,
 * with End and Begin between them, so each recorded primitive lies within one buffer fill.
 */
using System;

using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

using SciChart.Data;
using SciChart.Drawing.Common;
using SciChart.Drawing.Internal;
using SciChart.Drawing.Utility;
using SciChart.Drawing.DirectX.Rendering;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Drawables;


namespace SciChart.Drawing.DirectX.Context.D3D11.RenderBuffers
{
    internal class Direct3D11ColorSpritesRenderBuffer : Direct3D11RenderContextBuffer
    {
        public Direct3D11ColorSpritesRenderBuffer(int iMemoryREquired, Device device, Effect effect)
            : base(iMemoryREquired, device, effect)
        {
        }

        public override void Initialize()
        {
            var shaderBytecode = _effect.GetTechniqueByIndex(0).GetPassByIndex(0).Description.Signature;

            // Vertex layout is two floats of position at byte 0, a BGRA colour at byte 8 and one
            // float at byte 12; these offsets must stay in step with the 16-byte stride from
            // GetVertexByteSize.
            _inputLayout = new InputLayout(_device, shaderBytecode, new[]
                {
                    new InputElement("POSITION", 0, SharpDX.DXGI.Format.R32G32_Float, 0, 0),
                    new InputElement("COLOR", 0, SharpDX.DXGI.Format.B8G8R8A8_UNorm, Vector2.SizeInBytes, 0),
                    new InputElement("TEXCOORD", 0, SharpDX.DXGI.Format.R32_Float, Vector2.SizeInBytes + 4, 0)
                });
        }

        public override int GetVertexByteSize()
        {
            // 8 bytes of position + 4 of colour + 4 of the trailing float = 16.
            return Vector2.SizeInBytes + 8;
        }

        /// <summary>
        /// Draws the batch of Color Sprites
        /// </summary>
        /// <param name="vertices">array of ColoredVertex to draw</param>
        /// <param name="count">number of elements to draw</param>
        public void DrawColorSprites(ISprite2D sprite2D, ColoredVertex[] vertices, int startIndex, int count)
        {
            // Oversized slices recurse in chunks of exactly _maxVertexCount, which take the normal
            // path below. Example with a capacity of 100, startIndex 0 and count 250: chunks 0–99
            // and 100–199 are drawn with a flush after each, then the remaining 50 (0 + 250 − 200)
            // go through the final call. With count 200 the loop runs once and the second chunk of
            // 100 is the remainder.
            if (count > _maxVertexCount)
            {
                // the batch is bigger than it possible to fit into VertexBuffer, process one by one

                var processedCount = startIndex;
                for (var i = 0; i + _maxVertexCount < count; i += _maxVertexCount)
                {
                    DrawColorSprites(sprite2D, vertices, processedCount, _maxVertexCount);

                    processedCount += _maxVertexCount;
                    End();
                    Begin();
                }

                var remainingCount = startIndex + count - processedCount;
                DrawColorSprites(sprite2D, vertices, processedCount, remainingCount);
                return;
            }

            // Only DxSprite2D supplies the texture this path binds; any other ISprite2D is
            // rejected with ArgumentException.
            var dxSprite = sprite2D as DxSprite2D;
            if (dxSprite == null)
                throw new ArgumentException();

            if (_vertexBufferStream == null)
                throw new InvalidOperationException();

            var texture = dxSprite.GetTexture();
            var otherConst = new DrawingConstantsForShaders
            {
                ViewportHeight = ViewportSize.Height,
                ViewportWidth = ViewportSize.Width,
                SpriteOrPrimitiveWidth = dxSprite.Width,
                SpriteOrPrimitiveHeight = dxSprite.Height
            };

            // Flush when the slice would run past the end of the buffer, so its vertices stay
            // contiguous in one fill.
            if (CurrentVertexIndex + count > _maxVertexCount)
            {
                End();
                Begin();
            }

            // Read after any flush and before adding, so StartVertex names the first vertex of
            // this slice.
            var currentIndex = _currentVertexIndex;

            AddColoredVertices(vertices, startIndex, count);

            _primitives.Add(new PrimitiveInfo
                                {
                                    RenderingTechniqueIndex = RenderingTechniqueIndex2D.Render_ColorSprites,
                                    PrimitiveType = PrimitiveTopology.PointList,
                                    StartVertex = currentIndex,
                                    VertexCount = count,
                                    DrawingConstantsForShaders = otherConst,
                                    ShaderResourceView = texture,
                                });
        }
    }
}
