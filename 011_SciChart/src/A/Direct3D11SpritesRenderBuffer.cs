/*
 * Turns sequences of points or rectangles into sprite draw commands on the inherited vertex
 * buffer, one vertex per sprite, drawn with the Sprite technique as a point list. Both DrawSprites
 * overloads need the sprite to be a BQC and a batch already opened with Begin. They copy the
 * viewport size and a sprite size into each command's constants. When the buffer fills, they call
 * End to draw what is queued and Begin to remap, then carry on, so an input longer than the
 * capacity is split across several draws.
 */
using System;
using System.Collections.Generic;
using SciChart.Drawing.Common;

namespace A
{
    using Point = System.Windows.Point;
    using Rect = System.Windows.Rect;

    /// <summary>
    /// Batches sprites as point lists, one vertex per sprite, which a shader then expands.
    /// </summary>
    class Direct3D11SpritesRenderBuffer : Direct3D11RenderContextBuffer
    {
        public Direct3D11SpritesRenderBuffer(int bufferSize, SharpDX.Direct3D11.Device device, SharpDX.Direct3D11.Effect effect)
            : base(bufferSize, device, effect)
        {
        }

        /// <summary>
        /// Queues one command per buffer fill. With capacity 512 and 1200 points, it adds ranges of
        /// 512, 512 and 176, flushing after each of the first two.
        /// </summary>
        public void DrawSprites(IEnumerable<Point> points, ISprite2D sprite, Rect bounds)
        {
            var spriteTexture = sprite as BQC;
            if (spriteTexture == null)
            {
                throw new ArgumentException();
            }
            // Throws when no batch is open, unlike AddVertex, which would map one itself.
            if (vertexStream == null)
            {
                throw new InvalidOperationException();
            }

            var textureView = spriteTexture.S();

            var constants = new UPC
            {
                M = (float)ViewportSize.Height,
                J = (float)ViewportSize.Width,
                O = (float)spriteTexture.Width,
                S = (float)spriteTexture.Height
            };

            // The enumerator is kept across flushes, so iteration resumes where it stopped.
            var enumerator = points.GetEnumerator();

            while (true)
            {
                bool needsFlush = false;
                // Start is read before writing so the command covers this round's vertices; after
                // a flush it is 0.
                int start = vertexCount, count = 0;

                while (enumerator.MoveNext())
                {
                    var p = enumerator.Current;
                    AddVertex(p);
                    count++;

                    // The check runs after the write, so the buffer fills completely before a
                    // flush.
                    if (RemainingCapacity <= 0)
                    {
                        needsFlush = true;
                        break;
                    }
                }

                // Empty input, or input that ends exactly at a flush, leaves count at 0 and adds
                // no command.
                if (count != 0)
                {
                    drawCommands.Add(new QPC()
                    {
                        bm = RenderingTechniqueIndex2D.Sprite,
                        bn = SharpDX.Direct3D.PrimitiveTopology.PointList,
                        D = start,
                        I = count,
                        bo = constants,
                        ShaderResourceView = textureView
                    });

                }

                if (needsFlush)
                {
                    End();
                    Begin();
                }

                else break;

            }
        }

        /// <summary>
        /// The sprite size in the constants is taken from the rect, and each rect is one point.
        /// </summary>
        public void DrawSprites(IEnumerable<Rect> rects, ISprite2D sprite)
        {
            var spriteTexture = sprite as BQC;
            if (spriteTexture == null)
            {
                throw new ArgumentException();
            }
            if (vertexStream == null)
            {
                throw new InvalidOperationException();
            }

            var constants = new UPC
            {
                M = (float)ViewportSize.Height,
                J = (float)ViewportSize.Width,
                O = (float)spriteTexture.Width,
                S = (float)spriteTexture.Height
            };

            var enumerator = rects.GetEnumerator();

            bool needsFlush = false;
            int start = vertexCount, count = 0;

            while (enumerator.MoveNext())
            {
                var p = enumerator.Current;
                // Each rect gets its own one-vertex command, because the sprite size in the
                // constants changes from rect to rect.
                start = vertexCount;
                count = 0;
                AddVertex((float)p.X, (float)p.Y);
                constants.O = (float)p.Width;
                constants.S = (float)p.Height;
                count++;

                // A full buffer is flushed only after this rect's command is queued, so that rect
                // is drawn in the current batch.
                if (RemainingCapacity <= 0)
                {
                    needsFlush = true;
                }

                if (count != 0)
                {
                    drawCommands.Add(new QPC()
                    {
                        bm = RenderingTechniqueIndex2D.Sprite,
                        bn = SharpDX.Direct3D.PrimitiveTopology.PointList,
                        D = start,
                        I = count,
                        bo = constants,
                        ShaderResourceView = spriteTexture.S()
                    });
                }

                if (!needsFlush)
                {
                    continue;
                }

                // After a flush, the next rect starts at offset 0 of the freshly mapped buffer.
                End();
                Begin();
                needsFlush = false;
            }
        }
    }
}
