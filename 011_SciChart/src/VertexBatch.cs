/*
 * Collects vertex data for Direct3D 11 in one dynamic vertex buffer, then plays back a queue of
 * draw calls against a shared effect. Writing starts by mapping the buffer with discard, either
 * through MapVertexBuffer or lazily on the first write. Each write helper appends one packed
 * record to the mapped stream and advances the record counter. Flush unmaps the buffer, binds it
 * and issues the queued draws. The stride and input layout are virtual, so derived batches can use
 * wider vertex formats, but the write helpers they use must pack exactly that stride per counted
 * vertex.
 */
using System;
using System.Collections.Generic;
using SciChart.Data;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using Buffer = SharpDX.Direct3D11.Buffer;
using Device = SharpDX.Direct3D11.Device;
using Vector2 = SharpDX.Vector2;
using Vector3 = SharpDX.Vector3;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using DataStream = SharpDX.DataStream;

/// <summary>
/// Represents a geometry builder class which is used to create DirectX11 geometries
/// </summary>
internal partial class VertexBatch : IDisposable
{
    protected Device Device;
    /// <summary>
    /// One constant buffer is shared by all draw calls; ExecuteDrawCalls rewrites it only when a
    /// call's parameters differ from the previous call's.
    /// </summary>
    private ConstantBuffer<SeriesRenderParams> _constantBuffer;

    protected Buffer VertexBuffer;
    /// <summary>
    /// Non-null only while the buffer is mapped; EnsureMapped treats null as the signal to map, and
    /// Flush sets it back to null.
    /// </summary>
    protected DataStream VertexStream;
    /// <summary>
    /// Counts records written since the last map, not bytes; WriteRange adds its item count, and
    /// every other helper adds one.
    /// </summary>
    protected int VertexWriteIndex;
    protected readonly int VertexCapacity;

    protected Effect Effect;
    /// <summary>
    /// Draw calls queued against the current buffer contents; mapping clears them because a
    /// discarded buffer no longer holds the vertices their offsets point to.
    /// </summary>
    protected readonly List<DrawCall> RenderItems = new List<DrawCall>();
    protected readonly List<TexturedDrawCall> Overlays = new List<TexturedDrawCall>();

    private EffectShaderResourceVariable _fillTextureVariable;
    private EffectShaderResourceVariable _strokeTextureVariable;

    protected InputLayout InputLayout;

    private Size _viewSize;

    protected void Trace(string format, params object[] args)
    {
    }

    /// <summary>
    /// Directx11 geometry builders are used internally in the rendering pipeline.
    /// </summary>
    /// <param name="capacity">Capacity</param>
    /// <param name="device">The DX11 Device</param>
    /// <param name="effect">The shader effect</param>
    public VertexBatch(int capacity, Device device, Effect effect)
    {
        Guard.NotNull(device, nameof(device));
        Guard.NotNull(effect, nameof(effect));
        Device = device;

        // The size is given in bytes; dynamic usage with CPU write access is what allows
        // MapVertexBuffer to map it with WriteDiscard.
        VertexBuffer = new Buffer(device, new BufferDescription(capacity, ResourceUsage.Dynamic, BindFlags.VertexBuffer, CpuAccessFlags.Write, ResourceOptionFlags.None, VertexStride()));
        // Converts bytes to records: 80000 bytes with the base 8-byte stride gives 10000 vertices.
        // VertexStride is virtual and is called here, so a derived override runs before the
        // derived constructor body.
        VertexCapacity = capacity/VertexStride();
        Effect = effect;
        // Fill textures are later bound through the effect variable "tex", and stroke textures
        // through "fontTex".
        _fillTextureVariable = Effect.GetVariableByName("tex").AsShaderResource();
        _strokeTextureVariable = Effect.GetVariableByName("fontTex").AsShaderResource();

        _constantBuffer = new ConstantBuffer<SeriesRenderParams>(device);

        // Runs last because it needs Effect and Device to be set; being virtual, a derived layout
        // is also built before the derived constructor body runs.
        CreateInputLayout();
    }

    internal List<DrawCall> Items => RenderItems;

    internal int WriteIndex
    {
        get { return VertexWriteIndex; }
        set { VertexWriteIndex = value; }
    }

    internal int Capacity => VertexCapacity;

    public virtual void CreateInputLayout()
    {
        // The layout is matched against the input signature of the first pass of technique 8, so
        // that pass's vertex input must agree with the element below.
        var inputSignature = Effect.GetTechniqueByIndex(8).GetPassByIndex(0).Description.Signature;

        // A single two-float position in slot 0 at offset 0, which fills exactly the 8 bytes
        // returned by VertexStride.
        InputLayout = new InputLayout(Device, inputSignature, new[]
        {
            new InputElement("POSITION", 0, Format.R32G32_Float, 0, 0),
        });
    }

    /// <summary>
    /// Gets the vertices size in bytes used for allocation
    /// </summary>
    /// <returns>The size of vertices in bytes</returns>
    public virtual int VertexStride()
    {
        return Vector2.SizeInBytes;
    }

    public void ApplyTechnique(ShaderSlot slot)
    {
        // Looks up the first pass of the technique at the slot's index and binds this batch's
        // input layout to the input assembler.
        var description = Effect.GetTechniqueByIndex((int)slot).GetPassByIndex(0).Description;
        Device.ImmediateContext.InputAssembler.InputLayout = InputLayout;

        byte[] signature = description.Signature;
    }

    public void ApplyPass(RenderMode mode)
    {
        EffectPassDescription description = Effect.GetTechniqueByIndex((int)mode).GetPassByIndex(0).Description;
        Device.ImmediateContext.InputAssembler.InputLayout = InputLayout;

        var signature = description.Signature;
    }

    /// <summary>
    /// Records still free, e.g. 10000 - 9990 = 10. None of the write helpers compare against it, so
    /// callers must stay within it.
    /// </summary>
    protected int RemainingCapacity => (VertexCapacity - VertexWriteIndex);

    /// <summary>
    /// Gets or sets the view size of the DirectX buffer associated with this builder
    /// </summary>
    public Size ViewSize
    {
        get { return _viewSize; }
        internal set { _viewSize = value; }
    }

    public void Dispose()
    {
        // Device and Effect are supplied by the caller and are left for the caller to dispose.
        _constantBuffer?.Dispose();

        VertexBuffer.Dispose();

        RenderItems.Clear();
        Overlays.Clear();
    }

    protected void WriteFloatPair(float x, float y)
    {
        EnsureMapped();
        VertexStream.Write(x);
        VertexStream.Write(y);
        VertexWriteIndex++;
    }

    internal void WriteDoublePair(double x, double y)
    {
        EnsureMapped();
        // Doubles are narrowed to float, so precision beyond about seven significant digits is
        // lost before upload.
        VertexStream.Write((float) x);
        VertexStream.Write((float) y);
        VertexWriteIndex++;
    }

    protected void WritePoint(Point pos)
    {
        EnsureMapped();
        VertexStream.Write((float) pos.X);
        VertexStream.Write((float) pos.Y);
        VertexWriteIndex++;
    }

    /// <summary>
    /// Packs 16 bytes for one counted record, so it matches a batch whose stride is 16.
    /// </summary>
    protected void WritePointWithFloats(Point pos, float start, float end)
    {
        EnsureMapped();
        VertexStream.Write((float) pos.X);
        VertexStream.Write((float) pos.Y);
        VertexStream.Write(start);
        VertexStream.Write(end);
        VertexWriteIndex++;
    }

    /// <summary>
    /// Packs 24 bytes per counted record.
    /// </summary>
    protected void WriteQuad(Point pos, float x, float y, float x1, float y1)
    {
        EnsureMapped();
        VertexStream.Write((float) pos.X);
        VertexStream.Write((float) pos.Y);
        VertexStream.Write(x);
        VertexStream.Write(y);
        VertexStream.Write(x1);
        VertexStream.Write(y1);
        VertexWriteIndex++;
    }

    /// <summary>
    /// The int is written as 4 raw bytes, giving a 12-byte record.
    /// </summary>
    protected void WritePointAndInt(Point pos, int value)
    {
        EnsureMapped();
        VertexStream.Write((float) pos.X);
        VertexStream.Write((float) pos.Y);
        VertexStream.Write(value);
        VertexWriteIndex++;
    }

    protected void WritePointIntFloat(Point pos, int value, float f)
    {
        EnsureMapped();
        VertexStream.Write((float) pos.X);
        VertexStream.Write((float) pos.Y);
        VertexStream.Write(value);
        VertexStream.Write(f);
        VertexWriteIndex++;
    }

    protected void WriteVertex(ColoredVertex vertex)
    {
        EnsureMapped();
        VertexStream.Write(vertex);
        VertexWriteIndex++;
    }

    protected void WriteRange(nint pointer, int count, int itemSize)
    {
        EnsureMapped();

        // Copies count * itemSize bytes, e.g. 100 items of 12 bytes is 1200 bytes, while the
        // counter advances by 100 records.
        VertexStream.WriteRange(pointer, count * itemSize);
        VertexWriteIndex += count;
    }

    internal void UploadVertices(ColoredVertex[] vertices, int startIndex, int count)
    {
        EnsureMapped();
        // The array-based WriteRange appends count items beginning at startIndex.
        WriteRange(vertices, startIndex, count);
    }

    internal void WriteMixed(float u, float v, int index, float f)
    {
        EnsureMapped();
        VertexStream.Write(u);
        VertexStream.Write(v);
        VertexStream.Write(index);
        VertexStream.Write(f);
        VertexWriteIndex++;
    }

    internal void WriteDoublesAndUInt(double x, double y, uint color)
    {
        EnsureMapped();
        VertexStream.Write((float) x);
        VertexStream.Write((float) y);
        VertexStream.Write(color);
        VertexWriteIndex++;
    }

    protected void WriteVector3(Vector3 vector, uint color)
    {
        EnsureMapped();
        VertexStream.Write(vector.X);
        VertexStream.Write(vector.Y);
        VertexStream.Write(vector.Z);
        VertexStream.Write(color);
        VertexWriteIndex++;
    }

    /// <summary>
    /// Packs 28 bytes per counted record: two positions and a colour.
    /// </summary>
    protected void WriteTwoVectors(Vector3 start, Vector3 end, uint color)
    {
        EnsureMapped();
        VertexStream.Write(start.X);
        VertexStream.Write(start.Y);
        VertexStream.Write(start.Z);
        VertexStream.Write(end.X);
        VertexStream.Write(end.Y);
        VertexStream.Write(end.Z);
        VertexStream.Write(color);
        VertexWriteIndex++;
    }

    protected DrawCall LastItem()
    {
        // Returns null on an empty list, so callers can tell there is no current draw call.
        if (RenderItems.Count > 0)
        {
            return RenderItems[RenderItems.Count - 1];
        }

        return null;
    }

    /// <summary>
    /// Should be called before any geometry is written
    /// </summary>
    public void MapVertexBuffer()
    {
        // Reset before mapping because WriteDiscard hands back fresh contents.
        VertexWriteIndex = 0;

        RenderItems.Clear();

        Device.ImmediateContext.MapSubresource(VertexBuffer, MapMode.WriteDiscard, MapFlags.None, out VertexStream); // skip previous content, we are going to rewrite data

        // A null stream after MapSubresource is treated as fatal rather than retried.
        if (VertexStream == null)
            throw new InvalidOperationException("Failed to map buffer");
    }

    private void ExecuteDrawCalls()
    {
        // Starts from default parameters and no pass, so the comparisons below decide whether
        // state must be sent again.
        var lastParams = default(SeriesRenderParams);
        EffectPass lastPass = null;

        // Rasterizer and depth state are set once for the whole batch, not per draw call.
        DirectXRenderContext.Instance.SetRasterizerState(false);
        DirectXRenderContext.Instance.SetDepthEnabled(false);
        Device.ImmediateContext.InputAssembler.InputLayout = InputLayout;

        foreach (DrawCall drawCall in RenderItems)
        {
            if (drawCall.FillTexture != null)
            {
                _fillTextureVariable.SetResource(drawCall.FillTexture);
            }

            if (drawCall.StrokeTexture != null)
            {
                _strokeTextureVariable.SetResource(drawCall.StrokeTexture);
            }

            // Topology is set per draw call, so calls with different primitive types can share one
            // batch.
            Device.ImmediateContext.InputAssembler.PrimitiveTopology = drawCall.topology;

            // The technique index comes from the draw call's technique value, and only its first
            // pass is used.
            using (var technique = Effect.GetTechniqueByIndex((int)drawCall.technique))
            {
                using (var pass = technique.GetPassByIndex(0))
                {
                    // A pass is re-applied when a fill or stroke texture is present even if it
                    // matches the last pass, because applying the pass is what binds the newly set
                    // texture resource.
                    if (pass != null && (pass != lastPass || drawCall.FillTexture != null || drawCall.StrokeTexture != null))
                    {
                        pass.Apply(Device.ImmediateContext);
                        lastPass = pass;
                    }

                    // Skips the upload when the parameters match the previous call's, saving a
                    // buffer update between similar draws.
                    if (!drawCall.constants.IsEqualTo(lastParams))
                    {
                        _constantBuffer.Update(drawCall.constants);
                        lastParams = drawCall.constants;
                    }

                    // Bound to slot 0 of all three shader stages on every draw, even when the
                    // contents were not updated.
                    Device.ImmediateContext.GeometryShader.SetConstantBuffer(0, _constantBuffer.Buffer);
                    Device.ImmediateContext.VertexShader.SetConstantBuffer(0, _constantBuffer.Buffer);
                    Device.ImmediateContext.PixelShader.SetConstantBuffer(0, _constantBuffer.Buffer);

                    // Draws vertexCount records starting at vertexOffset in the buffer that Flush
                    // bound.
                    Device.ImmediateContext.Draw(drawCall.vertexCount, drawCall.vertexOffset);

                    //unbinding texture in order to comply with DX
                    _fillTextureVariable.SetResource(null);
                }
            }
        }

        // Cleared after drawing, so a later Flush with no new draw calls issues nothing.
        RenderItems.Clear();
    }

    /// <summary>
    /// Should be called when <see cref="MapVertexBuffer"/> was called and all the geometry was written
    /// </summary>
    public void Flush()
    {
        VertexWriteIndex = 0;

        // The buffer must be unmapped before the draws below can read it.
        Device.ImmediateContext.UnmapSubresource(VertexBuffer, 0);

        // Dropping the stream makes the next write's EnsureMapped map a freshly discarded buffer.
        VertexStream?.Dispose();
        VertexStream = null;

        // With nothing queued, the buffer is unmapped but nothing is bound or drawn.
        if (RenderItems.Count == 0 && Overlays.Count == 0)
            return;

        // Binds slot 0 with the virtual stride at byte offset 0, so a derived batch's wider
        // records are stepped correctly.
        Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(VertexBuffer, VertexStride(), 0));

        ExecuteDrawCalls();
    }

    private void EnsureMapped()
    {
        // Because mapping is lazy, writing without calling MapVertexBuffer first still resets the
        // counter and clears queued draw calls.
        if (VertexStream == null)
            MapVertexBuffer();
    }
}
