/*
 * Turns sprite draw requests into point-list primitives in the shared vertex buffer, one vertex
 * per sprite position, with viewport and sprite sizes passed as shader constants. Both methods
 * need a DxSprite2D and an already mapped buffer, meaning Begin was called. When the buffer fills,
 * they call End to draw everything recorded so far and Begin to remap, then continue with the
 * remaining input. Whatever is left when the input runs out is drawn by the caller's later End.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Core.Utility;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Drawables;
using SciChart.Drawing.DirectX.Rendering;
using SciChart.Drawing.Common;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

namespace SciChart.Drawing.DirectX.Context.D3D11.RenderBuffers
{
    internal class Direct3D11SpritesRenderBuffer : Direct3D11RenderContextBuffer
    {
        public Direct3D11SpritesRenderBuffer(int iMemoryREquired, Device device, Effect effect) : base(iMemoryREquired, device, effect)
        {
        }

        /// <summary>
        /// Throws ArgumentException for a sprite that is not a DxSprite2D and
        /// InvalidOperationException when no buffer is mapped. Take an empty buffer with room for
        /// 125 vertices and 300 points: 125 points form one primitive and fill the buffer, End and
        /// Begin flush it, the next 125 do the same, and the last 50 stay recorded for the caller's
        /// End.
        /// </summary>
        public void DrawSprites(IEnumerable<Point> points, ISprite2D sprite2D, Rect srcRect)
        {
            var dxSprite2D = sprite2D as DxSprite2D;
            if (dxSprite2D == null)
                throw new ArgumentException();

            if (_vertexBufferStream == null)
                throw new InvalidOperationException();

            // This gets copied into PrimitiveInfo
            var shaderResourceView = dxSprite2D.GetTexture();
          
            var drawingConstantsForShaders = new DrawingConstantsForShaders
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width,
                SpriteOrPrimitiveWidth = (float)dxSprite2D.Width,
                SpriteOrPrimitiveHeight = (float)dxSprite2D.Height
            };

            var enumerator = points.GetEnumerator();
            while (true)
            {
                var runOutOfMemory = false;

                // Not always 0: earlier draws in the same batch may already fill the start of the
                // buffer.
                int startVertex = _currentVertexIndex;
                int vertexCount = 0;

                while (enumerator.MoveNext())
                {
                    Point p = enumerator.Current;
                    AddVertex(p);
                    vertexCount++;

                    if (VertexCountRemainingInBuffer <= 0)
                    {
                        runOutOfMemory = true;
                        break;
                    }
                }

                // If the last point exactly filled the buffer, the pass after the flush reads
                // nothing, so no empty primitive is added.
                if(vertexCount != 0)
                    _primitives.Add(new PrimitiveInfo
                    {
                        RenderingTechniqueIndex = RenderingTechniqueIndex2D.Render_Sprites,
                        PrimitiveType = PrimitiveTopology.PointList,
                        StartVertex = startVertex,
                        VertexCount = vertexCount,
                        DrawingConstantsForShaders = drawingConstantsForShaders,
                        ShaderResourceView = shaderResourceView,
                    });

                if (!runOutOfMemory)
                    break;
                End();
                Begin();
            }
        }

        /// <summary>
        /// Each rectangle becomes one vertex at its X, Y corner and a primitive of its own, because
        /// its width and height go into that primitive's constants; 100 rectangles give 100
        /// single-vertex draws.
        /// </summary>
        public void DrawSprites(IEnumerable<Rect> dstRects, ISprite2D sprite2D)
        {
            var dxSprite2D = sprite2D as DxSprite2D;
            if (dxSprite2D == null)
                throw new ArgumentException();

            if (_vertexBufferStream == null)
                throw new InvalidOperationException();

            var drawingConstantsForShaders = new DrawingConstantsForShaders
            {
                ViewportHeight = (float)ViewportSize.Height,
                ViewportWidth = (float)ViewportSize.Width,
                SpriteOrPrimitiveWidth = (float)dxSprite2D.Width,
                SpriteOrPrimitiveHeight = (float)dxSprite2D.Height
            };

            var enumerator = dstRects.GetEnumerator();

            bool runOutOfMemory = false;

            int startVertex = _currentVertexIndex;
            int vertexCount = 0;

            while (enumerator.MoveNext())
            {
                var dstRect = enumerator.Current;
                startVertex = _currentVertexIndex;
                vertexCount = 0;
                runOutOfMemory = false;
                AddVertex((float)dstRect.X, (float)dstRect.Y);
                    
                // Replaces the sprite size set above, so the destination rectangle's size is what
                // the shader gets.
                drawingConstantsForShaders.SpriteOrPrimitiveWidth = (float)dstRect.Width;
                drawingConstantsForShaders.SpriteOrPrimitiveHeight = (float)dstRect.Height;
                vertexCount++;

                if (VertexCountRemainingInBuffer <= 0)
                {
                    runOutOfMemory = true;
                }

                if (vertexCount != 0)
                    _primitives.Add(new PrimitiveInfo
                    {
                        RenderingTechniqueIndex = RenderingTechniqueIndex2D.Render_Sprites,
                        PrimitiveType = PrimitiveTopology.PointList,
                        StartVertex = startVertex,
                        VertexCount = vertexCount,
                        DrawingConstantsForShaders = drawingConstantsForShaders,
                        ShaderResourceView = dxSprite2D.GetTexture(),
                    });

                if (!runOutOfMemory)
                    continue;
                // Flushes as soon as the buffer is full, before the next rectangle is written.
                End();
                Begin();
            }
        }
    }
}
