/*
 * Collects vertex data into a dynamic Direct3D 11 vertex buffer and replays queued draw commands
 * over it. Begin maps the buffer with WriteDiscard and resets the vertex count and the command
 * list. The AddVertex and AddVertices overloads write into the mapped stream, calling Begin
 * themselves when nothing is mapped, and derived classes append commands that refer to ranges of
 * those vertices. End unmaps the buffer and binds it with the stride from GetVertexSize. If either
 * command list is non-empty, End then walks the draw commands, setting technique, topology,
 * textures and constants before each Draw. Commands must be queued and End called before the next
 * map, because mapping discards them.
 */
using System;
using SciChart.Data;
using SharpDX.Direct3D11;
using SharpDX;
using System.Collections.Generic;

namespace A
{
    /// <summary>
    /// Owns a dynamic vertex buffer that is mapped between Begin and End, plus the list of commands
    /// that End draws.
    /// </summary>
    class Direct3D11RenderContextBuffer : IDisposable
    {
        protected SharpDX.Direct3D11.Device device;
        protected SharpDX.Direct3D11.Buffer vertexBuffer;

        /// <summary>
        /// Non-null only while the buffer is mapped; EnsureMapped and the sprite buffer's
        /// DrawSprites test it to tell whether a batch is open.
        /// </summary>
        protected DataStream vertexStream;

        /// <summary>
        /// Number of vertices written since the last Begin; command start offsets are read from it,
        /// and Begin and End reset it to zero.
        /// </summary>
        protected int vertexCount;
        /// <summary>
        /// Fixed at construction and counted in vertices; RemainingCapacity compares it with
        /// vertexCount.
        /// </summary>
        protected int capacity;

        protected Effect effect;

        private TPC<UPC> constantBuffer;
        private EffectShaderResourceVariable spriteTextureVariable;
        private EffectShaderResourceVariable heightsTextureVariable;
        protected InputLayout inputLayout;

        /// <summary>
        /// Commands for the current mapping, each naming a vertex range in the buffer; Begin,
        /// RenderCommands and Dispose clear it.
        /// </summary>
        protected readonly List<QPC> drawCommands = new List<QPC>();
        /// <summary>
        /// Within these files End only checks its count, and Dispose clears it.
        /// </summary>
        protected readonly List<SPC> secondaryCommands = new List<SPC>();

        private System.Windows.Size viewportSize;

        public Direct3D11RenderContextBuffer(int bufferSize, SharpDX.Direct3D11.Device device, Effect effect)
        {
            PAB.D(device, "device");
            PAB.D(effect, "effect");

            this.device = device;

            // Dynamic usage with CPU write access lets the buffer be mapped with WriteDiscard for
            // every batch. GetVertexSize is virtual and runs here inside the base constructor, so
            // an override must not depend on fields that a derived constructor sets.
            vertexBuffer = new SharpDX.Direct3D11.Buffer(device, new SharpDX.Direct3D11.BufferDescription(
                bufferSize,
                ResourceUsage.Dynamic,
                BindFlags.VertexBuffer,
                CpuAccessFlags.Write,
                ResourceOptionFlags.None,
                this.GetVertexSize()
            ));

            // Capacity counts vertices, so a 4096-byte buffer with 8-byte vertices holds 512.
            capacity = bufferSize / this.GetVertexSize();

            this.effect = effect;

            // The variables are looked up by name once here; RenderCommands sets or clears their
            // resources for every command.
            spriteTextureVariable = this.effect.GetVariableByName("spriteTexture").AsShaderResource();
            heightsTextureVariable = this.effect.GetVariableByName("heightsTexture").AsShaderResource();
            constantBuffer = new TPC<UPC>(device);

            // Runs last because it reads the effect assigned above.
            CreateInputLayout();
        }

        protected void Log(string format, params object[] args)
        {
        }

        internal List<QPC> DrawCommands
        {
            get { return drawCommands; }
        }

        internal int VertexCount
        {
            get { return vertexCount; }
            set { vertexCount = value; }
        }

        internal int Capacity
        {
            get { return capacity; }
        }

        public virtual void CreateInputLayout()
        {
            // The input layout is checked against the SolidFill pass signature and then shared by
            // every technique.
            var signature = effect.GetTechniqueByIndex((int)RenderingTechniqueIndex2D.SolidFill).GetPassByIndex(0).Description.Signature;

            // A single element of two 32-bit floats at offset 0 in slot 0 matches the 8 bytes
            // returned by GetVertexSize, so a subclass that writes wider vertices has to override
            // both methods together.
            inputLayout = new InputLayout(
                device,
                signature,
                new InputElement[] {
                    new InputElement("POSITION", 0, SharpDX.DXGI.Format.R32G32_Float, 0, 0)
                });
        }

        /// <summary>
        /// Two floats of position, 8 bytes; the stride and the capacity both depend on this value.
        /// </summary>
        public virtual int GetVertexSize()
        {
            return Vector2.SizeInBytes;
        }

        /// <summary>
        /// Binds the one shared layout whatever technique is passed.
        /// </summary>
        public void SetInputLayout(RenderingTechniqueIndex2D technique)
        {
            var signature = effect.GetTechniqueByIndex((int)technique).GetPassByIndex(0).Description.Signature;
            device.ImmediateContext.InputAssembler.InputLayout = inputLayout;
        }

        public void SetInputLayout(RenderingTechniqueIndex3D technique)
        {
            var signature = effect.GetTechniqueByIndex((int)technique).GetPassByIndex(0).Description.Signature;
            device.ImmediateContext.InputAssembler.InputLayout = inputLayout;
        }

        /// <summary>
        /// Zero or less means the buffer is full; DrawSprites flushes as soon as it reaches zero.
        /// </summary>
        protected int RemainingCapacity
        {
            get { return capacity - vertexCount; }
        }

        public System.Windows.Size ViewportSize
        {
            get { return viewportSize; }
            internal set { viewportSize = value; }
        }

        public void Dispose()
        {
            if (constantBuffer != null)
            {
                constantBuffer.Dispose();
            }

            vertexBuffer.Dispose();

            drawCommands.Clear();
            secondaryCommands.Clear();
        }

        protected void AddVertex(float x, float y)
        {
            EnsureMapped();
            // Each write moves the mapped stream forward; vertexCount must stay equal to the
            // number of vertices written.
            vertexStream.Write(x);
            vertexStream.Write(y);
            vertexCount++;
        }

        internal void AddPosition(double x, double y)
        {
            EnsureMapped();
            vertexStream.Write((float)x);
            vertexStream.Write((float)y);
            vertexCount++;
        }

        protected void AddVertex(System.Windows.Point point)
        {
            EnsureMapped();
            vertexStream.Write((float)point.X);
            vertexStream.Write((float)point.Y);
            vertexCount++;
        }

        /// <summary>
        /// Writes four floats but counts one vertex. The stride bound in End must therefore be 16
        /// bytes for these vertices to be read back in step; with the default 8-byte size, each
        /// call would take up two strides.
        /// </summary>
        protected void AddVertex(System.Windows.Point point, float value1, float value2)
        {
            EnsureMapped();
            vertexStream.Write((float)point.X);
            vertexStream.Write((float)point.Y);
            vertexStream.Write(value1);
            vertexStream.Write(value2);
            vertexCount++;
        }

        protected void AddVertex(System.Windows.Point point, float value1, float value2, float value3, float value4)
        {
            EnsureMapped();
            vertexStream.Write((float)point.X);
            vertexStream.Write((float)point.Y);
            vertexStream.Write(value1);
            vertexStream.Write(value2);
            vertexStream.Write(value3);
            vertexStream.Write(value4);
            vertexCount++;
        }

        /// <summary>
        /// The color follows the position as a 32-bit int, 12 bytes per vertex in all.
        /// </summary>
        protected void AddVertex(System.Windows.Point point, int color)
        {
            EnsureMapped();
            vertexStream.Write((float)point.X);
            vertexStream.Write((float)point.Y);
            vertexStream.Write(color);
            vertexCount++;
        }

        protected void AddVertex(System.Windows.Point point, int color, float value)
        {
            EnsureMapped();
            vertexStream.Write((float)point.X);
            vertexStream.Write((float)point.Y);
            vertexStream.Write(color);
            vertexStream.Write(value);
            vertexCount++;
        }

        /// <summary>
        /// The whole struct is written, so one call takes ColoredVertex.SizeOf bytes.
        /// </summary>
        protected void AddVertex(ColoredVertex vertex)
        {
            EnsureMapped();
            vertexStream.Write(vertex);
            vertexCount++;
        }

        /// <summary>
        /// Copies count * stride bytes as they are, so stride must match the vertex layout.
        /// </summary>
        protected void AddVertices(IntPtr data, int count, int stride)
        {
            EnsureMapped();
            // No capacity check is made here; for example, count 10 with stride 12 copies 120
            // bytes and adds 10 to vertexCount.
            vertexStream.WriteRange(data, count * stride);
            vertexCount += count;
        }

        protected unsafe void AddVertices(ColoredVertex[] vertices, int startIndex, int count)
        {
            // The array is pinned only while the copy runs.
            fixed (ColoredVertex* pointer = &vertices[startIndex])
            {
                // Taking the address of vertices[startIndex] needs that element to exist, so an
                // empty array or an out-of-range start throws before anything is copied.
                AddVertices(new IntPtr(pointer), count, ColoredVertex.SizeOf);
            }
        }

        internal void WriteVertices(ColoredVertex[] vertices, int startIndex, int count)
        {
            EnsureMapped();
            AddVertices(vertices, startIndex, count);
        }

        internal void AddVertex(float x, float y, int color, float value)
        {
            EnsureMapped();
            vertexStream.Write(x);
            vertexStream.Write(y);
            vertexStream.Write(color);
            vertexStream.Write(value);
            vertexCount++;
        }

        internal void AddVertex(double x, double y, uint color)
        {
            EnsureMapped();
            vertexStream.Write((float)x);
            vertexStream.Write((float)y);
            vertexStream.Write(color);
            vertexCount++;
        }

        protected void AddVertex(Vector3 position, uint color)
        {
            EnsureMapped();
            vertexStream.Write(position.X);
            vertexStream.Write(position.Y);
            vertexStream.Write(position.Z);
            vertexStream.Write(color);
            vertexCount++;
        }

        protected void AddVertex(Vector3 position, Vector3 normal, uint color)
        {
            EnsureMapped();
            vertexStream.Write(position.X);
            vertexStream.Write(position.Y);
            vertexStream.Write(position.Z);
            vertexStream.Write(normal.X);
            vertexStream.Write(normal.Y);
            vertexStream.Write(normal.Z);
            vertexStream.Write(color);
            vertexCount++;
        }

        /// <summary>
        /// Returns null on an empty list rather than throwing.
        /// </summary>
        protected QPC GetLastCommand()
        {
            if (drawCommands.Count > 0)
            {
                return drawCommands[drawCommands.Count - 1];
            }
            return null;
        }

        /// <summary>
        /// WriteDiscard gives a fresh buffer, so the earlier vertices and commands are dropped; End
        /// must draw them first.
        /// </summary>
        public void Begin()
        {
            // Resetting the count first makes the next command's start offset 0 in the discarded
            // buffer.
            vertexCount = 0;
            drawCommands.Clear();

            DataBox box = device.ImmediateContext.MapSubresource(vertexBuffer, MapMode.WriteDiscard, SharpDX.Direct3D11.MapFlags.None, out vertexStream);
            if (vertexStream == null)
            {
                throw new InvalidOperationException("Unable to create a Vertex Buffer Stream");
            }
        }

        private void RenderCommands()
        {
            UPC lastConstants = default(UPC);

            // Null forces the first command to apply its pass.
            EffectPass lastPass = null;

            LQC.ge.I(false);
            LQC.ge.D(false);
            device.ImmediateContext.InputAssembler.InputLayout = inputLayout;

            foreach (var command in drawCommands)
            {
                if (command.ShaderResourceView != null)
                {
                    spriteTextureVariable.SetResource(command.ShaderResourceView);
                }
                if (command.HeightsMapResourceView != null)
                {
                    heightsTextureVariable.SetResource(command.HeightsMapResourceView);
                }

                // Topology is set for each command, so one batch can mix point lists with other
                // primitives.
                device.ImmediateContext.InputAssembler.PrimitiveTopology = command.bn;

                // The technique index comes from bm, and only pass 0 of each technique is used.
                EffectPass pass = effect.GetTechniqueByIndex((int)command.bm).GetPassByIndex(0);
                // The pass is re-applied whenever a command has a texture, so that texture is
                // bound before the draw.
                if (pass != lastPass || command.ShaderResourceView != null || command.HeightsMapResourceView != null)
                {
                    pass.Apply(device.ImmediateContext);
                    lastPass = pass;
                }

                // The constants are uploaded only when they differ from the previous command's,
                // which saves redundant updates.
                if (command.bo.D(lastConstants) == false)
                {
                    constantBuffer.D(command.bo);
                    lastConstants = command.bo;
                }

                // The same constant buffer is bound to the geometry, vertex and pixel stages at
                // slot 0 before every draw.
                device.ImmediateContext.GeometryShader.SetConstantBuffer(0, constantBuffer.D);
                device.ImmediateContext.VertexShader.SetConstantBuffer(0, constantBuffer.D);
                device.ImmediateContext.PixelShader.SetConstantBuffer(0, constantBuffer.D);

                device.ImmediateContext.Draw(command.I, command.D);

                // The texture slot is cleared after each draw so a texture is not carried over to
                // the next command.
                spriteTextureVariable.SetResource(null);
            }

            // Clearing here means a second End with no new commands draws nothing.
            drawCommands.Clear();
        }

        public void End()
        {
            // The buffer must be unmapped before drawing, because the GPU cannot read it while it
            // is mapped.
            vertexCount = 0;
            device.ImmediateContext.UnmapSubresource(vertexBuffer, 0);
            if (vertexStream != null)
            {
                vertexStream.Dispose();
            }
            vertexStream = null;

            // When nothing is queued, binding and drawing are skipped, but the unmap above has
            // already happened.
            if (drawCommands.Count != 0 || secondaryCommands.Count != 0)
            {
                device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(vertexBuffer, this.GetVertexSize(), 0));

                RenderCommands();
            }
        }

        /// <summary>
        /// Any AddVertex maps the buffer on demand, which also clears the pending draw commands.
        /// </summary>
        private void EnsureMapped()
        {
            // The vertex count also resets to zero on this path.
            if (vertexStream == null)
            {
                Begin();
            }
        }
    }
}
