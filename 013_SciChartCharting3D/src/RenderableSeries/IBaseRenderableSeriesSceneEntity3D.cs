/*
 * Scene entity that renders a series: it hit-tests a screen point, turns a hit into series info,
 * converts a Vector3D vertex into a Vector3, and reports hit-test visibility and disposal.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System;
    using System.Windows;
    using System.Windows.Media.Media3D;
    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.Model.ChartData;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.Visuals;
    using SciChart.Charting3D.Visuals.RenderableSeries;
    using SciChart.Core.Extensions;
    using SciChart.Core.Utility;

    /// <summary>
    /// Contains a platform specific <see cref="BaseRenderableSeriesSceneEntity3D"/> which is renderable on the <see cref="SciChart3DSurface"/>
    /// </summary>
    public interface IBaseRenderableSeriesSceneEntity3D : IBaseSceneEntity, IDisposable
    {
        HitTestInfo3D HitTest(Point screenPoint);

        /// <summary>
        /// This takes the HitTestInfo3D that HitTest returns, so HitTest is called first.
        /// </summary>
        SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo);

        Vector3 GetVertexCoords(Vector3D vertex);

        bool IsHitTestVisible { get; set; }

        bool IsDisposed { get; }
    }
}
