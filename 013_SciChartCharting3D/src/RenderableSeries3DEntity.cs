/*
 * Scene entity that only acts as a container: update, render and selection do nothing, and
 * attaching accepts only BaseRenderableSeriesSceneEntity3D children.
 */
namespace SciChart.Charting3D
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    using SciChart.Charting3D.Model.ChartData;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;

    /// <summary>
    /// Defines the interface to a <see cref="BaseSceneEntity"/>
    /// </summary>
    public class RenderableSeries3DEntity : BaseSceneEntity
    {
        public RenderableSeries3DEntity()
        {
        }

        /// <inheritdoc />
        public override void UpdateScene(IRenderPassInfo3D e)
        {
        }

        /// <inheritdoc />
        public override void RenderScene(IRenderPassInfo3D e)
        {
        }

        /// <inheritdoc />
        public override void PerformSelection(bool isSelected, List<VertexId> vertexIds)
        {
        }

        /// <inheritdoc />
        protected override void AttachEntity(IBaseSceneEntity entity)
        {
            // Only renderable series scene entities may be attached to this entity
            if (!(entity is BaseRenderableSeriesSceneEntity3D))
            {
                // Any other entity type throws; the message names this entity's runtime type and
                // the required base type, for example "Entities attached to a
                // RenderableSeries3DEntity must be of type BaseRenderableSeriesSceneEntity3D".
                throw new InvalidOperationException(
                    string.Format(
                        "Entities attached to a {0} must be of type {1}",
                        GetType().Name,
                        typeof(BaseRenderableSeriesSceneEntity3D).Name));
            }

            // Reached only after the type check, so the base attach never receives any other
            // entity type.
            base.AttachEntity(entity);
        }
    }
}
