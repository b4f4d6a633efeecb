/*
 * Surface mesh drawing styles, from wireframe or solid alone to combinations with contour lines.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    public enum DrawMeshAs
    {
        SolidWireFrame = 0,
        Wireframe = 1,
        SolidMesh = 2,
        Contours = 3,
        SolidWithContours = 4,
        SolidWireframeWithContours = 5
    }
}
