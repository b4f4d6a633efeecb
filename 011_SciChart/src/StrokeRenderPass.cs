/*
 * Draws polylines from ColoredVertex arrays as line strips, splitting long inputs into strips that
 * fit the vertex buffer inherited from VertexBatch. AppendStrokeVertices builds the shader
 * constants from the pen, fills dash coordinates across the whole range, and hands each strip to
 * AppendStrip, which reserves space with EnsureCapacity, uploads the vertices and records a
 * DrawCall. Pens thicker than 1 without dashes use adjacency strips with the end vertices written
 * twice; all others use plain strips.
 */
using System;

using SciChart.Data;

using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

/// <summary>
/// Draws stroked polylines, splitting them into strips that fit into the vertex buffer
/// </summary>
internal class StrokeRenderPass : VertexBatch
{
    protected const float HalfScale = 0.5f;

    private readonly int _maxStripVertices;
    private readonly int _stripAdvance;

    public StrokeRenderPass(int vertexArraySize, SharpDX.Direct3D11.Device device, SharpDX.Direct3D11.Effect mainEffect)
        : base(vertexArraySize, device, mainEffect)
    {
        // Two slots are held back for the repeated end vertices of adjacency strips, and strips
        // advance one vertex less than they hold, so consecutive strips share a vertex and the
        // line stays connected.
        _maxStripVertices = VertexCapacity - 2;
        _stripAdvance = _maxStripVertices - 1;
    }

    public override void CreateInputLayout()
    {
        ShaderBytecode signature = null;
        var pass = Effect.GetTechniqueByIndex(0).GetPassByIndex(0);
        var passDescription = pass.Description;
        signature = passDescription.Signature;
        InputLayout = new InputLayout(
            Device, 
            signature,
            new[]
                {
                         new InputElement(StringResources.GetString(34530), 0, Format.R32G32_Float, 0, 0), 
                         new InputElement(StringResources.GetString(34539), 0, Format.B8G8R8A8_UNorm, Vector2.SizeInBytes, 0), 
                         new InputElement(StringResources.GetString(34325), 0, Format.R32_Float, Vector2.SizeInBytes + 4, 0)
                });
    }

    public override int VertexStride()
    {
        return Vector2.SizeInBytes + 8; // Because we have 2 floats for position, a packed color and one more float
    }

    /// <summary>
    /// Appends the stroke vertices, splitting them into several strips when needed.
    /// </summary>
    /// <param name="pen">The pen.</param>
    /// <param name="vertices">The vertices.</param>
    /// <param name="offset">The index of the first vertex.</param>
    /// <param name="count">The number of vertices.</param>
    public void AppendStrokeVertices(StrokePen pen, ColoredVertex[] vertices, int offset, int count)
    {
        float antialiasing = pen.Antialiased ? 1f : 0f;

        var renderParams = default(SeriesRenderParams);
        // Scalar0 is half the thickness left after removing the antialiasing pixel: a 3-pixel
        // antialiased pen gives (3 - 1) * 0.5 = 1.
        renderParams.Scalar0 = (pen.StrokeThickness - antialiasing) * HalfScale;
        renderParams.Ambient = new Vector4(1f, 1f, 1f, 1f);
        renderParams.Scalar1 = antialiasing;
        var size = ViewSize;
        renderParams.ViewportHeight = (float)size.Height;
        renderParams.ViewportWidth = (float)size.Width;

        // Dash coordinates are filled over the whole range before splitting, so U keeps counting
        // across strip boundaries.
        if (pen.HasDashes)
        {
            ComputeDashCoordinates(vertices, offset, count, pen.GetDashLength());
        }

        // With VertexCapacity 1000 (998 per strip, advance 997) and 2500 vertices, strips start at
        // 0 and 997 with 998 vertices each, and the last starts at 1994 with the remaining 506.
        while (count > _maxStripVertices)
        {
            AppendStrip(pen, vertices, offset, _maxStripVertices, renderParams);
            count -= _stripAdvance;
            offset += _stripAdvance;
        }

        AppendStrip(pen, vertices, offset, count, renderParams);
    }

    private void AppendStrip(StrokePen pen, ColoredVertex[] vertices, int offset, int count, SeriesRenderParams renderParams)
    {
        int vertexOffset = 0;
        int vertexCount;
        ShaderSlot slot;
        PrimitiveTopology topology;

        // LineStripWithAdjacency needs a neighbour before the first vertex and after the last, so
        // those two vertices are written twice.
        if (pen.StrokeThickness > 1f && !pen.HasDashes)
        {
            vertexCount = count + 2;
            EnsureCapacity(vertexCount);
            vertexOffset = VertexWriteIndex;

            var first = vertices[offset];
            var last = vertices[offset + count - 1];

            WriteVertex(first);
            UploadVertices(vertices, offset, count);
            WriteVertex(last);

            slot = pen.Antialiased ? ShaderSlot.Slot1 : ShaderSlot.Slot3;
            topology = PrimitiveTopology.LineStripWithAdjacency;
        }
        else
        {
            vertexCount = count;
            EnsureCapacity(vertexCount);
            vertexOffset = VertexWriteIndex;

            UploadVertices(vertices, offset, count);

            slot = pen.Antialiased ? ShaderSlot.Slot0 : ShaderSlot.Slot2;
            topology = PrimitiveTopology.LineStrip;
        }

        // Unantialiased pens of at most one pixel switch to Slot17 whichever branch ran.
        if (!pen.Antialiased && pen.StrokeThickness <= 1f)
        {
            slot = ShaderSlot.Slot17;
        }

        Items.Add(
            new DrawCall
            {
                technique = slot,
                vertexOffset = vertexOffset,
                vertexCount = vertexCount,
                topology = topology,
                constants = renderParams,
                FillTexture = pen.GetTexture()
            });
    }

    /// <summary>
    /// Flushes and remaps when the request does not fit; callers read VertexWriteIndex only after
    /// this call, so their offset reflects the flush.
    /// </summary>
    private void EnsureCapacity(int vertexCount)
    {
        int required = VertexWriteIndex + vertexCount;
        int capacity = VertexCapacity;
        if (required > capacity)
        {
            Flush();
            MapVertexBuffer();
        }
    }

    /// <summary>
    /// Writes the accumulated length along the line, measured in dash lengths, into the texture coordinate.
    /// </summary>
    private static void ComputeDashCoordinates(ColoredVertex[] vertices, int offset, int count, float dashLength)
    {
        int end = offset + count;
        float distance = 0f;

        vertices[offset].U = distance;
        var previous = vertices[offset];
        offset++;

        // For points (0,0), (3,4) and (3,10) with dash length 5, U becomes 0, 1 and 2.2.
        while (offset < end)
        {
            var current = vertices[offset];
            float dx = current.X - previous.X;
            float dy = current.Y - previous.Y;
            float length = (float)Math.Sqrt(dx * dx + dy * dy);
            distance += length / dashLength;
            vertices[offset].U = distance;
            previous = current;
            offset++;
        }
    }
}
