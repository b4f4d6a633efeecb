/*
 * Mesh resolution multipliers whose values equal the factor: 1, 2 or 4.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    public enum MeshResolution
    {
        x1 = 1,
        x2 = 2,
        x4 = 4
    }
}
