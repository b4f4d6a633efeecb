/*
 * Solid mesh input that adds texture coordinates, a Texture2D and Vector3 vertices to the base
 * mesh contract.
 */
namespace SciChart.Charting3D.Visuals.Primitives
{
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Primitives;

    public interface ISolidMesh : IMeshBase
    {
        void SetTextureCoord(float u, float v);

        void SetTexture(Texture2D texture);

        void SetVertex3(Vector3 xyzVector);
    }
}
