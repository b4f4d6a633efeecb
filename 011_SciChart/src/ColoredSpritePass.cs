/*
 * Queues textured sprite points into a shared vertex buffer, with one point-list draw call per
 * batch that carries the sprite's texture and the viewport and sprite sizes as constants. Inputs
 * larger than the buffer are split by capacity, with a flush and remap between pieces, and adding
 * requires a mapped vertex stream.
 */
using System;
using System.Windows;
using SciChart.Data;
using SciChart.Drawing.Common;
using SciChart.Drawing.DirectX.Context.D3D11;
using SciChart.Drawing.HighSpeedRasterizer;
using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using Device = SharpDX.Direct3D11.Device;

internal class ColoredSpritePass : VertexBatch
{
    public ColoredSpritePass(int id, Device device, Effect effect) : base(id, device, effect)
    {
    }

    public override void CreateInputLayout()
    {
        var signature = Effect.GetTechniqueByIndex(0).GetPassByIndex(0).Description.Signature;

        InputLayout = new InputLayout(Device, signature, new[]
        {
            new InputElement(StringResources.GetString(34477), 0, SharpDX.DXGI.Format.R32G32_Float, 0, 0), //Position
            new InputElement(StringResources.GetString(34514), 0, SharpDX.DXGI.Format.B8G8R8A8_UNorm, 0x8, 0), //Color
            new InputElement(StringResources.GetString(34524), 0, SharpDX.DXGI.Format.R32_Float, 0xC, 0)
        });
    }

    public override int VertexStride()
    {
        // 8 bytes of Vector2 plus 8 gives 16, which is the last element's offset 12 plus its
        // 4-byte float, so the layout and the stride must change together.
        return Vector2.SizeInBytes + 2 * sizeof(float);
    }

    public void AddSpriteBatches(ISprite2D sprite, ColoredVertex[] vertexBuffer, int offset, int count)
    {
        int verticesCount = count;
        if (verticesCount > VertexCapacity)
        {
            var offsetSize = verticesCount;
            // Peels off full-capacity chunks while more than one capacity remains; with capacity
            // 1000, a count of 2500 sends 1000, 1000, then 500, and a count of 2000 sends 1000
            // then 1000, so the last call never exceeds capacity.
            for (; offsetSize > VertexCapacity; offsetSize -= VertexCapacity)
            {
                AddSpriteBatches(sprite, vertexBuffer, offset, VertexCapacity);
                offset += VertexCapacity;
                Flush();
                MapVertexBuffer();
            }

            AddSpriteBatches(sprite, vertexBuffer, offset, offsetSize);
            return;
        }

        var bitmapSprite = sprite as BitmapSprite;

        if (bitmapSprite == null)
        {
            throw new ArgumentException();
        }

        if (VertexStream == null)
        {
            throw new InvalidOperationException();
        }

        var ssav = bitmapSprite.GetShaderResourceView();

        var info = default(SeriesRenderParams);
        info.ViewportHeight = (float)ViewSize.Height;
        info.ViewportWidth = (float)ViewSize.Width;
        info.Width = (float)bitmapSprite.Width;
        info.Height = (float)bitmapSprite.Height;

        // Flushes and remaps when this batch would not fit after what is already written, so its
        // vertices stay contiguous for one draw call.
        if (WriteIndex + count > VertexCapacity)
        {
            Flush();
            MapVertexBuffer();
        }

        int startPos = VertexWriteIndex;

        UploadVertices(vertexBuffer, offset, count);

        RenderItems.Add(new DrawCall()
        {
            technique = ShaderSlot.Sprite,
            topology = PrimitiveTopology.PointList,
            vertexOffset = startPos,
            vertexCount = count,
            constants = info,
            FillTexture = ssav
        });
    }
}
