/*
 * Owns a dynamic Direct3D 10 vertex buffer that callers fill between Begin and End, plus a queue
 * of PrimitiveInfo entries. Each entry names a run of those vertices together with the technique,
 * topology, shader constants and optional texture used to draw it. Begin maps the buffer with
 * WriteDiscard and resets the vertex index and the queue; the Add methods write floats or structs
 * through the mapped stream, opening a mapping lazily if none is open. End unmaps the buffer,
 * binds it with GetVertexByteSize as stride, draws each queued 2D primitive in order and clears
 * the queue. Subclasses choose the vertex format by overriding GetVertexByteSize and Initialize,
 * and must check VertexCountRemainingInBuffer themselves before writing.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using SciChart.Core.Utility;
using SciChart.Data;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Drawables;
using SciChart.Drawing.DirectX.Rendering;

using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D10;

using Buffer = SharpDX.Direct3D10.Buffer;
using Point = System.Windows.Point;

namespace SciChart.Drawing.DirectX.Context.D3D10.RenderBuffers
{
    /// <summary>
    /// Responsible for storing vertex buffers for batched rendering of large number of lines/linestrips, 
    /// polygons/fills. The buffer must be Initialized before first render
    /// </summary>
    internal class Direct3D10RenderContextBuffer : IDisposable
    {
        protected Device _device;
        protected Buffer _vertexBuffer;
        protected DataStream _vertexBufferStream;
        /// <summary>
        /// Counts vertices, not bytes, written since the last Begin; both Begin and End reset it.
        /// </summary>
        protected int _currentVertexIndex;
        /// <summary>
        /// Capacity in vertices, computed once in the constructor.
        /// </summary>
        protected int _maxVertexCount = 0;
        protected Effect _effect;
        /// <summary>
        /// Holds the DrawingConstantsForShaders uploaded before each draw.
        /// </summary>
        private ConstantBuffer<DrawingConstantsForShaders> _constantBuffer;
        /// <summary>
        /// The effect's spriteTexture variable; it is set for each textured primitive and cleared
        /// after every draw.
        /// </summary>
        private EffectShaderResourceVariable _spriteTextureVariableResourceInShader;
        protected InputLayout _inputLayout;
        private Size _viewportSize;

        protected void WriteToDebug(string format, params object[] args)
        {
        }
        /// <summary>
        /// Queue of primitives waiting for End. StartVertex values index only into the current
        /// mapping, which is why Begin clears the queue.
        /// </summary>
        protected readonly List<PrimitiveInfo> _primitives = new List<PrimitiveInfo>();
        protected readonly List<PrimitiveInfo3D> _primitives3D = new List<PrimitiveInfo3D>();

        public Direct3D10RenderContextBuffer(int iMemoryREquired, Device device, Effect effect)
        {
            Guard.NotNull(device, "device");
            Guard.NotNull(effect, "effect");

            _device = device;
            // Dynamic usage with CPU write access is what lets Begin map the buffer with
            // WriteDiscard each time.
            _vertexBuffer = new Buffer(device, new BufferDescription(iMemoryREquired, ResourceUsage.Dynamic, BindFlags.VertexBuffer, CpuAccessFlags.Write, ResourceOptionFlags.None));
            // Byte size divided by the vertex stride, rounded down: 1,048,576 bytes with the
            // 8-byte Vector2 stride gives 131,072 vertices. Both GetVertexByteSize and Initialize
            // are virtual and run here, before any subclass constructor body.
            _maxVertexCount = iMemoryREquired / GetVertexByteSize();
            _effect = effect;

            _spriteTextureVariableResourceInShader = _effect.GetVariableByName("spriteTexture").AsShaderResource();
            _constantBuffer = new ConstantBuffer<DrawingConstantsForShaders>(device);
            this.Initialize();
        }

        internal List<PrimitiveInfo> Primitives
        {
            get { return _primitives; }
        }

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
        /// Called from the ctor to Initialize the context buffer. Use to setup InputLayouts or IDeviceContext
        /// </summary>
        public virtual void Initialize()
        {
            // The layout is checked against the first pass of the fillColor technique. It has one
            // POSITION element of two 32-bit floats at offset 0, matching what AddVertex writes.
            var effectPass = _effect.GetTechniqueByIndex((int)RenderingTechniqueIndex2D.fillColor).GetPassByIndex(0);
            var passSignature = effectPass.Description.Signature;
            _inputLayout = new InputLayout(_device, passSignature, new[]
            {
                new InputElement("POSITION", 0, SharpDX.DXGI.Format.R32G32_Float, 0, 0)
            });
        }

        /// <summary>
        /// Gets the vertex size in bytes
        /// </summary>
        /// <returns>A count of bytes</returns>
        public virtual int GetVertexByteSize()
        {
            // Two floats, 8 bytes. End uses this as the stride, so every vertex written must be
            // exactly this size.
            return Vector2.SizeInBytes;
        }

        /// <summary>
        /// Binds _inputLayout to the input assembler whatever technique index is given.
        /// </summary>
        public void SetDrawingTechnique(RenderingTechniqueIndex2D techniqueIndex)
        {
            var effTech = _effect.GetTechniqueByIndex((Int32)techniqueIndex);
            var effPass = effTech.GetPassByIndex(0);
            var passSignature = effPass.Description.Signature;
            var buffLayout = _inputLayout; 
            _device.InputAssembler.InputLayout = buffLayout;
        }

        public void SetDrawingTechnique3D(RenderingTechniqueIndex3D techniqueIndex)
        {
            var effTech = _effect.GetTechniqueByIndex((Int32)techniqueIndex);
            var effPass = effTech.GetPassByIndex(0);
            var passSignature = effPass.Description.Signature;
            var buffLayout = _inputLayout;
            _device.InputAssembler.InputLayout = buffLayout;
        }

        /// <summary>
        /// Slots left before capacity. Callers compare this with the number of vertices they are
        /// about to write, because the Add methods do not check it.
        /// </summary>
        protected int VertexCountRemainingInBuffer
        {
            get
            {
                return _maxVertexCount - _currentVertexIndex;
            }
        }

        /// <summary>
        /// Subclasses copy this into each primitive's constants; only internal code can set it.
        /// </summary>
        public Size ViewportSize
        {
            get
            {
                return _viewportSize;
            }
            internal set
            {
                _viewportSize = value;
            }
        }

        /// <summary>
        /// Disposes the constant and vertex buffers held here and empties both queues.
        /// </summary>
        public void Dispose()
        {
            if (_constantBuffer != null)
                _constantBuffer.Dispose();

            _vertexBuffer.Dispose();
            _primitives.Clear();
            _primitives3D.Clear();
        }

        #region Geometry

        /// <summary>
        /// Adds a single 2D vertex to the render buffer with the specified X,Y coordinates
        /// </summary>
        protected void AddVertex(float x, float y)
        {
            // Opens a mapping through Begin if none is open, which also clears any queued
            // primitives.
            EnsureBuffer();

            // Each Add method writes its fields in order and advances the index by one vertex. The
            // bytes written must equal GetVertexByteSize, or the stride set in End will not line
            // up.
            _vertexBufferStream.Write(x);
            _vertexBufferStream.Write(y);
            _currentVertexIndex += 1;
        }

        /// <summary>
        /// Adds a single 2D vertex to the render buffer with the specified X,Y coordinates
        /// </summary>
        internal void AddVertex(double x, double y)
        {
            EnsureBuffer();

            _vertexBufferStream.Write((float)x);
            _vertexBufferStream.Write((float)y);
            _currentVertexIndex += 1;
        }

        /// <summary>
        /// Adds a single 2D vertex to the render buffer with the X, Y position of the specified Point
        /// </summary>
        protected void AddVertex(Point p)
        {
            EnsureBuffer();

            _vertexBufferStream.Write((float)p.X);
            _vertexBufferStream.Write((float)p.Y);
            _currentVertexIndex += 1;
        }

        protected void AddTexturedVertex(Point p, float u, float v)
        {
            EnsureBuffer();

            // Writes four floats, 16 bytes per vertex, so it matches only a subclass whose
            // GetVertexByteSize is 16.
            _vertexBufferStream.Write((float)p.X);
            _vertexBufferStream.Write((float)p.Y);
            _vertexBufferStream.Write(u);
            _vertexBufferStream.Write(v);
            
            _currentVertexIndex += 1;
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

            _currentVertexIndex += 1;
        }

        protected void AddColoredVertex(Point p, int pixelColorsArgb)
        {
            EnsureBuffer();

            // Writes the position and then a 32-bit colour, 12 bytes per vertex.
            _vertexBufferStream.Write((float)p.X);
            _vertexBufferStream.Write((float)p.Y);
            _vertexBufferStream.Write(pixelColorsArgb);
            
            _currentVertexIndex += 1;
        }

        /// <summary>
        /// Adds a single 2D Colored Vertex with to the render buffer specified
        /// </summary>
        protected void AddColoredVertex(ColoredVertex vertex)
        {
            EnsureBuffer();

            _vertexBufferStream.Write(vertex);
            _currentVertexIndex += 1;
        }

        #region AddVertex Method Overloads
       
        protected void AddRawVertexData(IntPtr ptr, int vertexCount, int vSizeInBytes)
        {
            EnsureBuffer();

            // Copies vertexCount * vSizeInBytes bytes in one call and advances the index by
            // vertexCount; 100 ColoredVertex items advance it by 100.
            _vertexBufferStream.WriteRange(ptr, vertexCount * vSizeInBytes);
            _currentVertexIndex += vertexCount;
        }
        protected unsafe void AddVertexData(ColoredVertex[] vd, int startIndex, int count)
        {
            // Pins the array at startIndex so its memory can be copied; the caller must keep
            // startIndex + count within the array.
            fixed (ColoredVertex* ptr = &vd[startIndex])
            {
                AddRawVertexData((IntPtr)ptr, count, ColoredVertex.SizeOf);
            }
        }

        internal void AddColoredVertices(ColoredVertex[] vd, int startIndex, int count)
        {
            EnsureBuffer();

            this.AddVertexData(vd, startIndex, count);
        }

        internal void AddColoredVertex(float x, float y, int pixelColorsArgb)
        {
            EnsureBuffer();

            _vertexBufferStream.Write(x);
            _vertexBufferStream.Write(y);
            _vertexBufferStream.Write(pixelColorsArgb);
            _currentVertexIndex += 1;
        }

        internal void AddColoredVertex(double x, double y, uint pixelColorsArgb)
        {
            EnsureBuffer();

            _vertexBufferStream.Write((Single)x);
            _vertexBufferStream.Write((Single)y);
            _vertexBufferStream.Write(pixelColorsArgb);
            _currentVertexIndex += 1;
        }

        protected void AddColoredVertex(Vector3 position, uint pixelColorsArgb)
        {
            EnsureBuffer();

            _vertexBufferStream.Write(position.X);
            _vertexBufferStream.Write(position.Y);
            _vertexBufferStream.Write(position.Z);
            _vertexBufferStream.Write(pixelColorsArgb);
            _currentVertexIndex += 1;
        }

        protected void AddColoredLitVertex(Vector3 position, Vector3 normal, uint pixelColorsArgb)
        {
            EnsureBuffer();

            // Writes the position, the normal and the colour, 28 bytes per vertex.
            _vertexBufferStream.Write(position.X);
            _vertexBufferStream.Write(position.Y);
            _vertexBufferStream.Write(position.Z);
            _vertexBufferStream.Write(normal.X);
            _vertexBufferStream.Write(normal.Y);
            _vertexBufferStream.Write(normal.Z);
            _vertexBufferStream.Write(pixelColorsArgb);
            _currentVertexIndex += 1;
        }

        #endregion
        #endregion

        /// <summary>
        /// Returns the last queued primitive, or null when the queue is empty.
        /// </summary>
        protected PrimitiveInfo GetPreviousPrimitive()
        {
            if (_primitives.Count > 0)
            {
                return _primitives[_primitives.Count - 1];
            }

            return null;
        }

        public void Begin()
        {
            // Resetting the index and clearing the queue together keeps every queued StartVertex
            // valid for the new mapping, whose old contents WriteDiscard drops.
            _currentVertexIndex = 0;
            _primitives.Clear();

            _vertexBufferStream = _vertexBuffer.Map(MapMode.WriteDiscard, MapFlags.None);

            if (_vertexBufferStream == null)
            {
                throw new InvalidOperationException("Unnable to create a Vertex Buffer Stream");
            }
        }

        private void Render2DPrimitives()
        {
            var lastConstants = new DrawingConstantsForShaders();
            EffectPass currentEffectPass = null;
            // Culling and depth testing are turned off so 2D triangles draw regardless of winding
            // order and overlap.
            Direct3D10Renderer.Instance.SetCullingEnabled(false);
            Direct3D10Renderer.Instance.SetDepthTestEnabled(false);

            _device.InputAssembler.InputLayout = _inputLayout;
            foreach (var primitive in _primitives)
            {
                // The texture is bound before the pass is applied, so Apply picks it up.
                if (primitive.ShaderResourceView != null)
                {
                    // Set the shader view that will be used for sprites
                    _spriteTextureVariableResourceInShader.SetResource(primitive.ShaderResourceView);
                }

                _device.InputAssembler.PrimitiveTopology = primitive.PrimitiveType;

                var effectTech = _effect.GetTechniqueByIndex((int)primitive.RenderingTechniqueIndex);
                var effectPass = effectTech.GetPassByIndex(0);
                // The pass is reapplied when it changes and also for every textured primitive, so
                // a newly set texture reaches the shader.
                if (effectPass != currentEffectPass || primitive.ShaderResourceView != null)
                {
                    effectPass.Apply();
                    currentEffectPass = effectPass;
                }

                //want to update constant buffers only if they are not equal to current ones, to avoid lagging                
                if (!primitive.DrawingConstantsForShaders.Equals(lastConstants))
                {
                    // Consecutive primitives built with the same brush and viewport carry equal
                    // constants, so only the first of them uploads.
                    _constantBuffer.UpdateValue(primitive.DrawingConstantsForShaders);
                    lastConstants = primitive.DrawingConstantsForShaders;
                }

                // Binds the constant buffer to slot 0 of both the geometry shader and the vertex
                // shader before every draw.
                _device.GeometryShader.SetConstantBuffer(0, _constantBuffer.Buffer);
                _device.VertexShader.SetConstantBuffer(0, _constantBuffer.Buffer);

                // Draws VertexCount vertices unindexed, starting at StartVertex in the buffer
                // bound by End.
                _device.Draw(primitive.VertexCount, primitive.StartVertex);

                // Unset the shader view for sprites so that it can live in the Context
                _spriteTextureVariableResourceInShader.SetResource(null);
            }
            // Empties the queue after drawing so each primitive is drawn once.
            _primitives.Clear();
        }

        public void End()
        {
            _currentVertexIndex = 0;
            // Unmapping comes before drawing because the GPU cannot read a resource while it is
            // mapped.
            _vertexBuffer.Unmap();
            _vertexBufferStream?.Dispose();
            _vertexBufferStream = null;
            // With nothing queued, the buffer is released without drawing.
            if (_primitives.Count == 0 && _primitives3D.Count == 0)
            {
                return;
            }
            
            // Binds the buffer with stride GetVertexByteSize and offset 0, matching how the Add
            // methods laid out the vertices.
            _device.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(_vertexBuffer, GetVertexByteSize(), 0));

            Render2DPrimitives();
        }

        private void EnsureBuffer()
        {
            // Starting lazily means the first Add after End opens a fresh, empty mapping.
            if (_vertexBufferStream == null)
            {
                Begin();
            }
        }
    }
}
