/*
 * Disposable texture of fixed size and format, filled with SetData from ints or with SetFloatData
 * from floats.
 */
using System;

namespace SciChart.Drawing.Common
{
    public interface ITexture2D : IDisposable
    {
        int Width { get; }

        int Height { get; }

        TextureFormats TextureFormat { get; }

        void SetData(int[] colorData);

        void SetFloatData(float[] floatData);
    }
}
