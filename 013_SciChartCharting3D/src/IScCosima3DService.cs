using System.Windows;

using SciChart.Charting3D.Primitives;
using SciChart.Core.Framework;


namespace SciChart.Charting3D
{
    /// <summary>
    /// Same order as the first four members of eBRATETORMesh, so the values 0 to 3 match.
    /// </summary>
    public enum SciChartMeshTemplate
    {
        Cube,
        Sphere,
        Pyramid,
        Cylinder
    }

    /// <summary>
    /// Same order as the first four members of eBRATETORTexture, with Default at 0 matching
    /// BRATETOR_TEXTURE_SOLIDWHITE.
    /// </summary>
    public enum SciChartTextureTemplate
    {
        Default,
        Circle,
        Square,
        Triangle
    }
}
