/*
 * Owns a Direct3D 11 constant buffer sized exactly for the struct TData and lets the CPU overwrite
 * its whole contents. The buffer is dynamic with CPU write access, so Update maps it with
 * WriteDiscard, writes one TData value from the start and unmaps. Uploads go through the device
 * context returned by NTC.YB.T rather than the device passed to the constructor. Dispose releases
 * the native buffer.
 */
using System;
using System.IO;
using SharpDX;
using SharpDX.Direct3D11;
using Buffer = SharpDX.Direct3D11.Buffer;

namespace A
{
    internal class DynamicConstantBuffer<TData> : IDisposable where TData : struct
    {
        private readonly Buffer _buffer;

        public DynamicConstantBuffer(Device device)
        {
            // Direct3D 11 requires constant buffer sizes that are multiples of 16 bytes, so TData
            // must have such a size.
            var num = Utilities.SizeOf<TData>();
            _buffer = new Buffer(device, new BufferDescription
            {
                Usage = ResourceUsage.Dynamic,
                BindFlags = BindFlags.ConstantBuffer,
                SizeInBytes = num,
                CpuAccessFlags = CpuAccessFlags.Write,
                OptionFlags = ResourceOptionFlags.None
            });
        }

        public DynamicConstantBuffer(Device device, TData data) : this(device)
        {
            Update(data);
        }

        public Buffer NativeBuffer
        {
            get { return _buffer; }
        }

        public void Update(TData data)
        {
            var instance = NTC.YB.T;
            DataStream dataStream;
            // WriteDiscard drops the previous contents, so every update must write the full
            // struct.
            instance.MapSubresource(_buffer, MapMode.WriteDiscard, MapFlags.None, out dataStream);
            var num = dataStream.Seek(0L, SeekOrigin.Begin);
            dataStream.Write(data);
            dataStream.Close();
            instance.UnmapSubresource(_buffer, 0);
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
