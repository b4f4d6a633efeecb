/*
 * Accumulates vertices in a dynamic Direct3D 11 vertex buffer and draws them in batches. Begin
 * maps the buffer with discard and clears the pending 2D primitive list. The AddVertex family
 * writes raw floats and ints into the mapped stream and advances _currentVertexIndex, mapping on
 * demand through EnsureBuffer. Derived classes record PrimitiveInfo entries that describe ranges
 * of those vertices. End unmaps the buffer, binds it to input slot 0 and, if anything was
 * recorded, draws each primitive with its technique, textures and shader constants, then empties
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Core.Utility;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Drawables;
using SciChart.Drawing.DirectX.Rendering;
using SciChart.Data;
using SharpDX;
using SharpDX.Direct3D11;
using Buffer = SharpDX.Direct3D11.Buffer;

namespace SciChart.Drawing.DirectX.Context.D3D11.RenderBuffers
{
    internal class Direct3D11RenderContextBuffer : IDisposable
    {
        #region Instance variables

        protected Device _device;
        protected Buffer _vertexBuffer;
        protected DataStream _vertexBufferStream;
        /// <summary>
        /// Number of vertices written since the last map; a new primitive uses it as its
        /// StartVertex.
        /// </summary>
        protected int _currentVertexIndex;
        protected readonly int _maxVertexCount;

        protected Effect _effect;
        /// <summary>
        /// Shared by all primitives and bound to slot 0 of the geometry, vertex and pixel shaders
        /// on each draw.
        /// </summary>
        private ConstantBuffer<DrawingConstantsForShaders> _constantBuffer;
        private EffectShaderResourceVariable _spriteTextureVariableResourceInShader;
        private EffectShaderResourceVariable _heightsTextureVariableResourceInShader;
        protected InputLayout _inputLayout;

        private Size _viewportSize;

        #endregion

        #region Ctor

        protected void WriteToDebug(string format, params object[] args)
        {
        }

        /// <summary>
        /// Pending 2D draws in submission order, filled by derived classes and drained by
        /// Render2DPrimitives; each entry points into the currently mapped vertex data.
        /// </summary>
        protected readonly List<PrimitiveInfo> _primitives = new List<PrimitiveInfo>();
        protected readonly List<PrimitiveInfo3D> _primitives3D = new List<PrimitiveInfo3D>();

        /// <summary>
        /// Guard throws when device or effect is null. The buffer is iMemoryREquired bytes, dynamic
        /// with CPU write access so Begin can map it with discard, and uses the vertex byte size as
        /// its stride. GetVertexByteSize and Initialize are virtual and run here, before any
        /// derived constructor body.
        /// </summary>
        public Direct3D11RenderContextBuffer(int iMemoryREquired, Device device, Effect effect)
        {
            Guard.NotNull(device, "device");
            Guard.NotNull(effect, "effect");

            _device = device;
            _vertexBuffer =
                new Buffer(device,
                    new BufferDescription(iMemoryREquired, ResourceUsage.Dynamic, BindFlags.VertexBuffer,
                        CpuAccessFlags.Write, ResourceOptionFlags.None, GetVertexByteSize()));
            // Integer division drops tail bytes: 1000 bytes at 8 bytes per vertex gives 125
            // vertices, and 1004 bytes also gives 125.
            _maxVertexCount = iMemoryREquired / GetVertexByteSize();

            _effect = effect;
            _spriteTextureVariableResourceInShader = _effect.GetVariableByName("spriteTexture").AsShaderResource();
            _heightsTextureVariableResourceInShader = _effect.GetVariableByName("heightsTexture").AsShaderResource();

            _constantBuffer = new ConstantBuffer<DrawingConstantsForShaders>(device);

            Initialize();
        }

        internal List<PrimitiveInfo> Primitives
        {
            get { return _primitives; }
        }

        /// <summary>
        /// The setter moves where the next primitive is considered to start but does not move the
        /// stream's write position.
        /// </summary>
        internal int CurrentVertexIndex
        {
            get { return _currentVertexIndex; }
            set { _currentVertexIndex = value; }
        }

        internal int MaxVertexCount
        {
            get { return _maxVertexCount; }
        }

        /// <summary>
        /// Builds the input layout against the input signature of technique 8, pass 0: one POSITION
        /// element of two 32-bit floats at offset 0 of slot 0. An override that changes the vertex
        /// format must change GetVertexByteSize to match, because End uses that size as the stride.
        /// </summary>
        public virtual void Initialize()
        {
            var blob = _effect.GetTechniqueByIndex(8).GetPassByIndex(0).Description.Signature;
            _inputLayout = new InputLayout(_device, blob,
                new[]
                {
                    new InputElement("POSITION", 0, SharpDX.DXGI.Format.R32G32_Float, 0, 0)
                });
        }

        /// <summary>
        /// Eight bytes, the two floats AddVertex writes; this sets the buffer stride, the capacity
        /// and the stride bound in End.
        /// </summary>
        public virtual int GetVertexByteSize()
        {
            return Vector2.SizeInBytes;
        }

        #endregion

        /// <summary>
        /// Binds the layout built in Initialize; the same layout is bound whatever technique value
        /// is passed.
        /// </summary>
        public void SetDrawingTechnique(RenderingTechniqueIndex2D techniqueIndex)
        {
            var blob = _effect.GetTechniqueByIndex((int)techniqueIndex).GetPassByIndex(0).Description.Signature;
            _device.ImmediateContext.InputAssembler.InputLayout = _inputLayout;
        }

        public void SetDrawingTechnique3D(RenderingTechniqueIndex3D techniqueIndex)
        {
            var blob = _effect.GetTechniqueByIndex((int)techniqueIndex).GetPassByIndex(0).Description.Signature;
            _device.ImmediateContext.InputAssembler.InputLayout = _inputLayout;
        }

        #region Publics

        /// <summary>
        /// With 125 slots and 120 written, 5 remain; it reaches 0 when full and can go negative if
        /// writes continue, since the add methods do not check it.
        /// </summary>
        protected int VertexCountRemainingInBuffer
        {
            get { return _maxVertexCount - _currentVertexIndex; }
        }

        public Size ViewportSize
        {
            get { return _viewportSize; }
            internal set
            {
                _viewportSize = value;
            }
        }

        /// <summary>
        /// Releases the constant buffer and the vertex buffer and empties both lists; the device
        /// and effect are passed in and are not disposed here.
        /// </summary>
        public void Dispose()
        {
            if (_constantBuffer != null)
                _constantBuffer.Dispose();

            _vertexBuffer.Dispose();

            _primitives.Clear();
            _primitives3D.Clear();
        }

        #endregion

        #region RenderBuffer

        #region Drawing

        /// <summary>
        /// Every add method calls EnsureBuffer first, so writing without Begin maps the buffer on
        /// demand. None checks capacity; callers compare VertexCountRemainingInBuffer after
        /// writing.
        /// </summary>
        protected void AddVertex(float x, float y)
        {
            EnsureBuffer();

            _vertexBufferStream.Write(x);
            _vertexBufferStream.Write(y);

            _currentVertexIndex++;
        }

        internal void AddVertex(double x, double y)
        {
            EnsureBuffer();

            _vertexBufferStream.Write((float)x);
            _vertexBufferStream.Write((float)y);

            _currentVertexIndex++;
        }

        protected void AddVertex(Point p)
        {
            EnsureBuffer();

            _vertexBufferStream.Write((float)p.X);
            _vertexBufferStream.Write((float)p.Y);

            _currentVertexIndex++;
        }

        /// <summary>
        /// Writes 16 bytes per vertex (position, then u and v), so the buffer's vertex size must be
        /// 16 for StartVertex offsets to line up.
        /// </summary>
        protected void AddTexturedVertex(Point p, float u, float v)
        {
            EnsureBuffer();

            _vertexBufferStream.Write((float)p.X);
            _vertexBufferStream.Write((float)p.Y);
            _vertexBufferStream.Write(u);
            _vertexBufferStream.Write(v);

            _currentVertexIndex++;
        }

        protected void AddTexturedVertex(Point p, float u, float v, float s, float t)
        {
            EnsureBuffer();

            _vertexBufferStream.Write((float)p.X);
            _vertexBufferStream.Write((float)p.Y);
            _vertexBufferStream.Write(u);
            _vertexBufferStream.Write(v);
            _vertexBufferStream.Write(s);
            _vertexBufferStream.Write(t);

            _currentVertexIndex++;
        }

        /// <summary>
        /// Writes 12 bytes: two floats and the 32-bit ARGB colour.
        /// </summary>
        protected void AddColoredVertex(Point p, int pixelColorsArgb)
        {
            EnsureBuffer();

            _vertexBufferStream.Write((float)p.X);
            _vertexBufferStream.Write((float)p.Y);
            _vertexBufferStream.Write(pixelColorsArgb);

            _currentVertexIndex++;
        }

        protected void AddColoredVertex(Point p, int pixelColorsArgb, float u)
        {
            EnsureBuffer();

            _vertexBufferStream.Write((float)p.X);
            _vertexBufferStream.Write((float)p.Y);
            _vertexBufferStream.Write(pixelColorsArgb);
            _vertexBufferStream.Write(u);

            _currentVertexIndex++;
        }

        protected void AddColoredVertex(ColoredVertex vertex)
        {
            EnsureBuffer();

            _vertexBufferStream.Write(vertex);

            _currentVertexIndex++;
        }

        /// <summary>
        /// Copies vertexCount * vSizeInBytes bytes and counts vertexCount vertices; 3 vertices of
        /// 16 bytes is 48 bytes. vSizeInBytes must equal the buffer's vertex size for later offsets
        /// to match.
        /// </summary>
        protected void AddRawVertexData(IntPtr ptr, int vertexCount, int vSizeInBytes)
        {
            EnsureBuffer();

            _vertexBufferStream.WriteRange(ptr, vertexCount * vSizeInBytes);

            _currentVertexIndex += vertexCount;
        }

        protected void AddVertexData(ColoredVertex[] vd, int startIndex, int count)
        {
            unsafe
            {
                // Pinning stops the garbage collector moving the array during the copy;
                // vd[startIndex] throws if startIndex is outside the array, including when the
                // array is empty.
                fixed (ColoredVertex* p = &vd[startIndex])
                {
                    AddRawVertexData(new IntPtr(p), count, ColoredVertex.SizeOf);
                }
            }
        }

        internal void AddColoredVertices(ColoredVertex[] vd, int startIndex, int count)
        {
            EnsureBuffer();

            AddVertexData(vd, startIndex, count);
        }

        internal void AddColoredVertex(float x, float y, int pixelColorsArgb, float u)
        {
            EnsureBuffer();

            _vertexBufferStream.Write(x);
            _vertexBufferStream.Write(y);
            _vertexBufferStream.Write(pixelColorsArgb);
            _vertexBufferStream.Write(u);

            _currentVertexIndex++;
        }

        internal void AddColoredVertex(double x, double y, uint pixelColorsArgb)
        {
            EnsureBuffer();

            _vertexBufferStream.Write((float)x);
            _vertexBufferStream.Write((float)y);
            _vertexBufferStream.Write(pixelColorsArgb);

            _currentVertexIndex++;
        }

        protected void AddColoredVertex(Vector3 position, uint pixelColorsArgb)
        {
            EnsureBuffer();

            _vertexBufferStream.Write(position.X);
            _vertexBufferStream.Write(position.Y);
            _vertexBufferStream.Write(position.Z);
            _vertexBufferStream.Write(pixelColorsArgb);

            _currentVertexIndex++;
        }

        /// <summary>
        /// Writes 28 bytes: position, normal, then colour.
        /// </summary>
        protected void AddColoredLitVertex(Vector3 position, Vector3 normal, uint pixelColorsArgb)
        {
            EnsureBuffer();

            _vertexBufferStream.Write(position.X);
            _vertexBufferStream.Write(position.Y);
            _vertexBufferStream.Write(position.Z);
            _vertexBufferStream.Write(normal.X);
            _vertexBufferStream.Write(normal.Y);
            _vertexBufferStream.Write(normal.Z);

            _vertexBufferStream.Write(pixelColorsArgb);

            _currentVertexIndex++;
        }

        protected PrimitiveInfo GetPreviousPrimitive()
        {
            if (_primitives.Count > 0)
                return _primitives[_primitives.Count - 1];

            return null;
        }

        #endregion

        /// <summary>
        /// WriteDiscard hands back a fresh region, so earlier vertices are gone; the index and the
        /// 2D list restart together to match. Only the 2D list is cleared.
        /// </summary>
        public void Begin()
        {
            _currentVertexIndex = 0;
            _primitives.Clear();
            _device.ImmediateContext.MapSubresource(_vertexBuffer, MapMode.WriteDiscard, MapFlags.None, out _vertexBufferStream);
            if (_vertexBufferStream == null)
                throw new InvalidOperationException("Unable to create a Vertex Buffer Stream");
        }

        // draw the stuff
        private void Render2DPrimitives()
        {
            // Holds the last uploaded constants so the constant buffer is rewritten only when a
            // primitive's constants differ from the previous ones.
            DrawingConstantsForShaders lastDrawingConstantsFromShaders = new DrawingConstantsForShaders();
            EffectPass currentPass = null;

            // 2D primitives draw with culling and depth testing off, so draw order alone decides
            // overlap.
            Direct3D11Renderer.Instance.SetCullingEnabled(false);
            Direct3D11Renderer.Instance.SetDepthTestEnabled(false);
            _device.ImmediateContext.InputAssembler.InputLayout = _inputLayout;

            foreach (PrimitiveInfo primitive in _primitives)
            {
                if (primitive.ShaderResourceView != null)
                    _spriteTextureVariableResourceInShader.SetResource(primitive.ShaderResourceView);
                if (primitive.HeightsMapResourceView != null)
                    _heightsTextureVariableResourceInShader.SetResource(primitive.HeightsMapResourceView);

                _device.ImmediateContext.InputAssembler.PrimitiveTopology = primitive.PrimitiveType;

                var newPass = _effect.GetTechniqueByIndex((int)primitive.RenderingTechniqueIndex).GetPassByIndex(0);
                // The pass is reapplied when the technique changes or a primitive carries a
                // texture, because Apply is what pushes the effect's texture variables to the
                // device.
                if (!ReferenceEquals(newPass, currentPass) || primitive.ShaderResourceView != null || primitive.HeightsMapResourceView != null)
                {
                    newPass.Apply(_device.ImmediateContext);
                    currentPass = newPass;
                }

                if (!primitive.DrawingConstantsForShaders.Equals(lastDrawingConstantsFromShaders))
                {
                    _constantBuffer.UpdateValue(primitive.DrawingConstantsForShaders);
                    lastDrawingConstantsFromShaders = primitive.DrawingConstantsForShaders;
                }
                // Bound on every primitive, after any upload, to slot 0 of all three shader
                // stages.
                _device.ImmediateContext.GeometryShader.SetConstantBuffer(0, _constantBuffer.Buffer);
                _device.ImmediateContext.VertexShader.SetConstantBuffer(0, _constantBuffer.Buffer);
                _device.ImmediateContext.PixelShader.SetConstantBuffer(0, _constantBuffer.Buffer);
                _device.ImmediateContext.Draw(primitive.VertexCount, primitive.StartVertex);

                // Clearing the sprite texture means a later Apply without a new texture binds
                // none; the heights texture stays set.
                _spriteTextureVariableResourceInShader.SetResource(null);
            }

            // Emptying the list keeps a later End from drawing these ranges again.
            _primitives.Clear();
        }

        /// <summary>
        /// The buffer is unmapped before drawing, since the GPU cannot read a buffer that is still
        /// mapped. The stream is disposed and nulled so the next add method remaps through
        /// EnsureBuffer, which discards the data just drawn.
        /// </summary>
        public void End()
        {
            _currentVertexIndex = 0;
            _device.ImmediateContext.UnmapSubresource(_vertexBuffer, 0);

            if (_vertexBufferStream != null)
                _vertexBufferStream.Dispose();
            _vertexBufferStream = null;

            // With nothing recorded, the buffer is unmapped but nothing is bound or drawn.
            if (_primitives.Count == 0 && _primitives3D.Count == 0)
                return;

            _device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(_vertexBuffer, GetVertexByteSize(), 0));

            Render2DPrimitives();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// A null stream means no map since the last End, so Begin runs and resets the index and
        /// the 2D list.
        /// </summary>
        private void EnsureBuffer()
        {
            if (_vertexBufferStream == null)
                Begin();
        }

        #endregion
    }
}
