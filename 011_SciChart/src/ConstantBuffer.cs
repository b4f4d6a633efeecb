/*
 * Wraps a GPU constant buffer sized to exactly one T. The constructor creates it, Update rewrites
 * the whole struct from the CPU, Buffer exposes it for binding, and Dispose releases it.
 */
using System.IO;
using SharpDX;
using SharpDX.Direct3D11;

internal class ConstantBuffer<T> : System.IDisposable where T : struct
{
    private readonly Buffer buffer;

    public Buffer Buffer => buffer;

    public ConstantBuffer(Device device)
    {
        var sizeInBytes = Utilities.SizeOf<T>();

        // Direct3D 11 requires a constant buffer size to be a multiple of 16 bytes, so T must be
        // laid out to such a size or creating the buffer fails.
        buffer = new Buffer(device, new BufferDescription
        {
            BindFlags = BindFlags.ConstantBuffer,
            Usage = ResourceUsage.Dynamic,
            CpuAccessFlags = CpuAccessFlags.Write,
            OptionFlags = ResourceOptionFlags.None,
            SizeInBytes = sizeInBytes
        });
    }

    public ConstantBuffer(Device device, T value) : this(device)
    {
        Update(value);
    }

    public void Update(T value)
    {
        var context = DirectXRenderContext.Instance.DeviceContext;
        DataStream stream;
        // The Dynamic usage with CPU write access is what allows this map, and WriteDiscard
        // returns fresh memory on each call.
        context.MapSubresource(buffer, MapMode.WriteDiscard, MapFlags.None, out stream);
        stream.Seek(0, SeekOrigin.Begin);
        stream.Write(value);
        stream.Close();
        context.UnmapSubresource(buffer, 0);
    }
    
    #region IDispose Members

    public void Dispose()
    {
        if (buffer != null)
        {
            buffer.Dispose();
        }
    }
    #endregion
}
