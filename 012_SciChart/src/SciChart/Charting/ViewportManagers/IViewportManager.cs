/*
 * Declares what a surface expects of its viewport manager: attaching and detaching the surface, a
 * new visible range for each axis (Y ranges from the render pass's data), a data-fitting range,
 * and callbacks for range changes and finished renders.
 */
using SciChart.Charting.Services;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Framework;
using SciChart.Data.Model;

namespace SciChart.Charting.ViewportManagers
{
    /// <summary>
    /// Decides the visible ranges of a surface's axes on each frame.
    /// </summary>
    public interface IViewportManager : ISuspendable
    {
        bool IsAttached { get; }

        void AttachSciChartSurface(ISciChartSurface scs);

        void DetachSciChartSurface();

        IRange CalculateNewXAxisRange(IAxis xAxis);

        IRange CalculateNewYAxisRange(IAxis yAxis, RenderPassInfo renderPassInfo);

        IRange CalculateAutoRange(IAxis axis);

        void OnVisibleRangeChanged(IAxis axis);

        void OnParentSurfaceRendered(ISciChartSurface sciChartSurface);
    }
}
