/*
 * Computes axis ranges for a 3D surface and is told when visible ranges change and when the
 * surface has rendered. A surface is bound with AttachSciChartSurface and unbound with
 * DetachSciChartSurface, and IsAttached reports which state it is in.
 */
using SciChart.Charting.Visuals;
using SciChart.Charting3D.Axis;
using SciChart.Charting3D.Primitives;
using SciChart.Core;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Data.Model;


namespace SciChart.Charting3D
{
    public interface IViewportManager3D : ISciChartController3D
    {
        IServiceContainer Services { get; set; }

        bool IsAttached { get; }
        void OnVisibleRangeChanged(IAxis3D axis);

        IRange CalculateAutoRange(IAxis3D axis);

        IRange CalculateNewXAxisRange(IAxis3D xAxis);

        /// <summary>
        /// The Y and Z calculations take RenderPassInfo3D, while the X calculation takes only the
        /// axis.
        /// </summary>
        IRange CalculateNewYAxisRange(IAxis3D yAxis, RenderPassInfo3D renderPassInfo);

        IRange CalculateNewZAxisRange(IAxis3D zAxis, RenderPassInfo3D renderPassInfo);

        void OnParentSurfaceRendered(ISciChart3DSurface sciChartSurface);

        void AttachSciChartSurface(ISciChart3DSurface scs);
        void DetachSciChartSurface();
    }
}
