/*
 * Keeps one value of a struct type in a GPU constant buffer that the CPU can overwrite. The
 * constructor sizes the buffer from the struct and creates it with dynamic usage and CPU write
 * access. UpdateValue then replaces the whole contents through the shared device context from
 * DeviceManager. The optional value constructor chains to the plain one and writes its value at
 * once, so the buffer never starts out empty.
 */
using System;
using System.IO;

using SharpDX;
using SharpDX.Direct3D11;

using Buffer = SharpDX.Direct3D11.Buffer;

namespace SciChart.Drawing.DirectX
{
    /// <summary>
    /// Wraps a dynamic Direct3D11 constant buffer holding a single value of <typeparamref name="T"/>
    /// </summary>
    internal class ConstantBuffer<T> : IDisposable where T : struct
    {
        private readonly Buffer _buffer;

        public ConstantBuffer(Device device)
        {
            // The buffer is exactly the size of T, so T's layout must already meet Direct3D's size
            // rules for constant buffers.
            int size = Utilities.SizeOf<T>();
            _buffer = new Buffer(device, new BufferDescription
                                         {
                                             Usage = ResourceUsage.Dynamic,
                                             BindFlags = BindFlags.ConstantBuffer,
                                             SizeInBytes = size,
                                             CpuAccessFlags = CpuAccessFlags.Write,
                                             OptionFlags = ResourceOptionFlags.None
                                         });
        }

        public ConstantBuffer(Device device, T value)
            : this(device)
        {
            UpdateValue(value);
        }

        public Buffer Buffer
        {
            get
            {
                return _buffer;
            }
        }

        public void UpdateValue(T value)
        {
            DeviceContext context = DeviceManager.Instance.DeviceContext;
            DataStream dataStream;
            // WriteDiscard drops the old contents, so every call has to write the full value; a
            // partial write would leave the rest undefined.
            context.MapSubresource(_buffer, MapMode.WriteDiscard, MapFlags.None, out dataStream);
            dataStream.Seek(0, SeekOrigin.Begin);
            dataStream.Write(value);
            dataStream.Close();
            // The buffer must be unmapped before it is bound for drawing; the stream is closed
            // first so no writes are left pending.
            context.UnmapSubresource(_buffer, 0);
        }

        public void Dispose()
        {
            if (_buffer != null)
            {
                _buffer.Dispose();
            }
        }
    }
}
