/*
 * Adds texture coordinates, normals and a 64-bit selection id to immediate drawing input.
 */
namespace SciChart.Charting3D.Primitives
{
    using System;

    public interface IImmediateLitMeshContext : IImmediateDrawContext
    {
        void TexCoord2(float u, float v);

        void Normal3(float nx, float ny, float nz);

        void SetSelectionId(UInt64 selectionId);
    }
}
