/*
 * Sets how point markers are drawn: as pixels, textured quads or instanced meshes.
 */
namespace SciChart.Charting3D.PointMarkers
{
    public enum MarkerType
    {
        Pixel = 0,

        TexturedQuad = 1,

        InstancedMesh = 2
    }
}
