namespace SciChart.Charting3D.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// A node of the 3D scene: it sits in a tree of entities under a root, draws through the
    /// engine and can be picked by its entity id.
    /// </summary>
    public interface IBaseSceneEntity : IDisposable
    {
        IViewport3D Viewport3D { get; set; }

        IBaseSceneEntity Parent { get; set; }

        SceneEntityCollection Children { get; }

        IRootSceneEntity RootSceneEntity { get; }

        uint EntityId { get; set; }

        IEntityIdProvider EntityIdProvider { get; set; }

        bool IsVisible { get; set; }

        /// <summary>
        /// Set when the entity must rebuild what it draws.
        /// </summary>
        bool IsDirty { get; set; }

        void SetRenderPassData(IRenderPassInfo3D e);

        void OnAttached();

        void OnDetached();

        /// <summary>
        /// Runs the operation on this entity and then on each entity below it.
        /// </summary>
        void VisitEntities(Action<IBaseSceneEntity> operation);

        void InvalidateScene();

        void PerformSelection(bool isSelected, List<VertexId> vertexIds);

        void GetSelectionId(Point mousePoint, out uint entityId, out uint vertexId);

        void GetSelectionId(Point mousePoint, out uint entityId, out HeightMapIndex heightMapIndex);
    }

    /// <summary>
    /// The entity at the top of a scene, which holds the viewport that shows it.
    /// </summary>
    public interface IRootSceneEntity : IBaseSceneEntity
    {
    }
}
