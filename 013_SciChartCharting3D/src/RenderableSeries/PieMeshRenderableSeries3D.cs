/*
 * Defines a 3D pie series. Its constructor sets the style key and attaches a PieMeshSceneEntity.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    public class PieMeshRenderableSeries3D : BaseRenderableSeries3D
    {
        public PieMeshRenderableSeries3D()
        {
            DefaultStyleKey = typeof(PieMeshRenderableSeries3D);

            SetSceneEntity(new PieMeshSceneEntity(this));
        }
    }
}
