using System.Windows;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.Visuals.Object
{
    /// <summary>
    /// A 3D model placed in the scene of a surface, through its <see cref="SciChart3DSurface.SceneObjects"/>:
    /// while it has a parent surface, its scene entity is a child of the surface's root entity.
    /// </summary>
    public class ObjectModel3D : FrameworkElement
    {
        private readonly ObjSceneEntity _sceneEntity = new ObjSceneEntity();
        private ISciChart3DSurface _parentSurface;

        public ISciChart3DSurface ParentSurface
        {
            get { return _parentSurface; }
            set
            {
                GetRootEntity(_parentSurface)?.Children.Remove(_sceneEntity);
                _parentSurface = value;
                GetRootEntity(_parentSurface)?.Children.Add(_sceneEntity);
                _parentSurface?.InvalidateElement();
            }
        }

        private static IBaseSceneEntity GetRootEntity(ISciChart3DSurface surface)
        {
            return surface?.Viewport3D?.RootEntity;
        }
    }

    /// <summary>
    /// The scene entity of an <see cref="ObjectModel3D"/>: the engine's model entity.
    /// </summary>
    public class ObjSceneEntity : BaseSceneEntity<BRATETORModelSceneEntity>
    {
        public ObjSceneEntity() : base(new BRATETORModelSceneEntity())
        {
        }
    }
}
