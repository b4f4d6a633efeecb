/*
 * Mesh for point data, filled from sIMVertex records, that carries a material which can be read or
 * replaced.
 */
namespace SciChart.Charting3D.Primitives
{
    using SciChart.Charting.Common.Extensions;
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Visuals.Object;
    using SciChart.Core.Framework;

    public interface IPointsMesh : IMeshBase
    {
        void SetVertices(sIMVertex[] vertices, int vertCount, bool hasTransparentColors);

        SELLAVEXMaterial GetMaterial();

        void SetMaterial(SELLAVEXMaterial material);
    }
}
