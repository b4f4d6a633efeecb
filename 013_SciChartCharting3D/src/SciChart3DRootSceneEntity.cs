using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D
{
    /// <summary>
    /// The entity at the top of a 3D surface's scene: the series entities and scene objects are
    /// its children, and it hands each of them an entity id, by which the engine's selection pass
    /// picks them.
    /// </summary>
    public class SciChart3DRootSceneEntity : BaseSceneEntity<BRATETORSceneEntity>, IRootSceneEntity
    {
        public SciChart3DRootSceneEntity() : base(new BRATETORSceneEntity())
        {
            RequiresSelectionId = false;
            EntityIdProvider = new DefaultEntityIdProvider();
        }
    }
}
