/*
 * A SurfaceMeshRenderableSeries3D whose DefaultStyleKey is its own type, so it takes this class's
 * default style.
 */
using SciChart.Charting3D.RenderableSeries;

namespace SciChart.Charting3D.Visuals.RenderableSeries
{
    public class SurfaceMeshRenderableSeries3DForMvvm : SurfaceMeshRenderableSeries3D
    {
        public SurfaceMeshRenderableSeries3DForMvvm()
        {
            DefaultStyleKey = typeof(SurfaceMeshRenderableSeries3DForMvvm);
        }
    }
}
