/*
 * Extends a 2D render surface with a 3D viewport. It keeps a read-only list of child series that
 * can be added singly or in bulk, checked and removed. It also holds a settable parent surface and
 * lets a camera be attached.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SciChart.Charting3D.RenderableSeries;
using SciChart.Charting.Services;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;


namespace SciChart.Charting3D
{
    public interface ISciChart3DRenderSurface : IRenderSurface2D, IHitTestable, IInvalidatableElement
    {
        IViewport3D Viewport3D { get; }

        void AddSeries(IEnumerable<IRenderableSeries3D> renderableSeries);

        ReadOnlyCollection<IRenderableSeries3D> ChildSeries { get; }

        ISciChart3DSurface ParentSurface { get; set; }

        bool ContainsSeries(IRenderableSeries3D renderableSeries);

        void AddSeries(IRenderableSeries3D renderableSeries);

        void RemoveSeries(IRenderableSeries3D renderableSeries);

        void AttachCamera(ICameraController camera);
    }

    /// <summary>
    /// A separate renderer whose single RenderLoop call returns a RendererErrorCode for the pass.
    /// </summary>
    public interface ISciChart3DRenderer
    {
        RendererErrorCode RenderLoop();
    }
}
