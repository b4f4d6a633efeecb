/*
 * Immediate drawing context that also takes a u, v texture coordinate.
 */
namespace SciChart.Charting3D.Primitives
{
    using System;

    public interface IImmediateMeshContext : IImmediateDrawContext, IDisposable
    {
        void TexCoord2(float u, float v);
    }
}
