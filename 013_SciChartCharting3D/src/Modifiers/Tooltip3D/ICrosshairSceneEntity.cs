/*
 * Scene entity that accepts the position of the vertex that was hit, as a Vector3.
 */
namespace SciChart.Charting3D.Modifiers.Tooltip3D
{
    using SciChart.Charting3D.Primitives;

    public interface ICrosshairSceneEntity : IBaseSceneEntity
    {
        void UpdateHitVertex(Vector3 vector);
    }
}
