/*
 * A disposable buffer reached through a raw IntPtr, with strides and element size that describe
 * how to walk it.
 */
using System;

namespace SciChart.Data.Model
{
    public interface IVertexBuffer : IDisposable
    {
        int Count { get; }
        IntPtr DataPointer { get; }
        int StrideX { get; }
        int StrideY { get; }
        int ElementSize { get; }

        void Reserve(int size);
        void Clear();
    }
}
