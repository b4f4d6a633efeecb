/*
 * Queues textured point-sprite draws into a vertex batch, one vertex per item, each drawn with the
 * texture of a BitmapSprite. Both methods put the sprite's texture size and the view size into a
 * SeriesRenderParams. They then pull items from one enumerator over as many passes as the buffer
 * needs. Each pass records a DrawCall over the vertices it wrote, and when capacity runs out it
 * calls Flush and MapVertexBuffer before the next pass. VertexStream must be set before drawing,
 * or both methods throw.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Drawing.Common;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using Point = System.Windows.Point;

internal class GeometryRenderer : VertexBatch
{
    public GeometryRenderer(int capacity, SharpDX.Direct3D11.Device device, SharpDX.Direct3D11.Effect effect) : base(capacity, device, effect)
    {
    }

    /// <summary>
    /// Every point shares one set of constants, so all points are drawn at the sprite's own width
    /// and height.
    /// </summary>
    public void DrawPointGeometry(IEnumerable<Point> points, ISprite2D sprite, Rect clipRect)
    {
        var bitmapSprite = sprite as BitmapSprite;
        if (bitmapSprite == null)
        {
            throw new ArgumentException();
        }

        if (VertexStream == null)
        {
            throw new InvalidOperationException();
        }

        ShaderResourceView shaderResourceView = bitmapSprite.GetShaderResourceView();
        Texture2D texture = bitmapSprite.GetTexture();

        // The texture's pixel size goes to the shader through the TextureSize field of the parameters.
        var textureSize = default(Vector4);
        textureSize.X = texture.Description.Width;
        textureSize.Y = texture.Description.Height;

        var renderParams = default(SeriesRenderParams);
        renderParams.ViewportHeight = (float)ViewSize.Height;
        renderParams.ViewportWidth = (float)ViewSize.Width;
        renderParams.Width = (float)bitmapSprite.Width;
        renderParams.Height = (float)bitmapSprite.Height;
        renderParams.TextureSize = textureSize;

        // The enumerator is kept across passes, so a pass that stops on a full buffer resumes with
        // the next point instead of restarting the sequence.
        IEnumerator<Point> enumerator = points.GetEnumerator();
        bool isBufferFull;
        do
        {
            isBufferFull = false;
            int startIndex = VertexWriteIndex;
            int count = 0;

            while (enumerator.MoveNext())
            {
                WritePoint(enumerator.Current);
                count++;

                // The check follows the write, so the point that fills the buffer is counted in
                // this pass's draw call before the pass ends.
                if (RemainingCapacity <= 0)
                {
                    isBufferFull = true;
                    break;
                }
            }

            // A pass that wrote nothing adds no empty draw call, for example the pass that follows
            // when the final point exactly filled the buffer.
            if (count != 0)
            {
                RenderItems.Add(new DrawCall
                {
                    technique = ShaderSlot.Slot6,
                    topology = PrimitiveTopology.PointList,
                    vertexOffset = startIndex,
                    vertexCount = count,
                    constants = renderParams,
                    FillTexture = shaderResourceView
                });
            }

            if (isBufferFull)
            {
                Flush();
                MapVertexBuffer();
            }
        }
        while (isBufferFull);
    }

    /// <summary>
    /// Each rectangle becomes one point at its X,Y, and its width and height go into the constants.
    /// Consecutive rectangles of equal size therefore share one draw call, and a change of size
    /// starts a new one.
    /// </summary>
    public void DrawRectGeometry(IEnumerable<Rect> rects, ISprite2D sprite)
    {
        var bitmapSprite = sprite as BitmapSprite;
        if (bitmapSprite == null)
        {
            throw new ArgumentException();
        }

        if (VertexStream == null)
        {
            throw new InvalidOperationException();
        }

        Texture2D texture = bitmapSprite.GetTexture();

        var textureSize = default(Vector4);
        textureSize.X = texture.Description.Width;
        textureSize.Y = texture.Description.Height;

        var spriteParams = default(SeriesRenderParams);
        spriteParams.ViewportHeight = (float)ViewSize.Height;
        spriteParams.ViewportWidth = (float)ViewSize.Width;
        spriteParams.Width = (float)bitmapSprite.Width;
        spriteParams.Height = (float)bitmapSprite.Height;
        spriteParams.TextureSize = textureSize;

        SeriesRenderParams renderParams = spriteParams;

        // Each call copies renderParams as it stands, so a batch keeps its own rectangle size.
        void AddSpriteCall(int startIndex, int count)
        {
            RenderItems.Add(new DrawCall
            {
                technique = ShaderSlot.Slot6,
                topology = PrimitiveTopology.PointList,
                vertexOffset = startIndex,
                vertexCount = count,
                constants = renderParams,
                FillTexture = bitmapSprite.GetShaderResourceView()
            });
        }

        IEnumerator<Rect> enumerator = rects.GetEnumerator();
        bool isBufferFull;
        do
        {
            isBufferFull = false;
            int startIndex = VertexWriteIndex;
            int count = 0;

            while (enumerator.MoveNext())
            {
                Rect rect = enumerator.Current;
                // For example, sizes 4x4, 4x4, 8x2 give one call with count 2 at 4x4, then one
                // with count 1 at 8x2. The first rectangle of a pass never splits, since there is
                // no run yet to close.
                if (count != 0 && (renderParams.Width != (float)rect.Width || renderParams.Height != (float)rect.Height))
                {
                    AddSpriteCall(startIndex, count);
                    startIndex = VertexWriteIndex;
                    count = 0;
                }
                // The size is stored only after the comparison, so the call closed above still
                // carries the previous run's size.
                WriteFloatPair((float)rect.X, (float)rect.Y);
                renderParams.Width = (float)rect.Width;
                renderParams.Height = (float)rect.Height;
                count++;

                if (RemainingCapacity <= 0)
                {
                    isBufferFull = true;
                    break;
                }
            }

            if (count != 0)
            {
                AddSpriteCall(startIndex, count);
            }

            // After a full buffer, the loop repeats with startIndex and count reset for the
            // remaining rectangles.
            if (isBufferFull)
            {
                Flush();
                MapVertexBuffer();
            }
        }
        while (isBufferFull);
    }
}
