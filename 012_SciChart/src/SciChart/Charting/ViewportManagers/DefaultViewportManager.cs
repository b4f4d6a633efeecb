using SciChart.Charting.Services;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

namespace SciChart.Charting.ViewportManagers
{
    /// <summary>
    /// The viewport manager a surface starts with: an axis with AutoRange.Always is fitted to its
    /// data on every frame (X to the full data extent, Y to the data inside the visible X range);
    /// any other axis keeps the range it has, so that zooming and panning stay.
    /// </summary>
    public class DefaultViewportManager : ViewportManagerBase
    {
        protected override IRange OnCalculateNewXRange(IAxis xAxis)
        {
            return xAxis.AutoRange == AutoRange.Always ? CalculateAutoRange(xAxis) : xAxis.VisibleRange;
        }

        protected override IRange OnCalculateNewYRange(IAxis yAxis, RenderPassInfo renderPassInfo)
        {
            if (yAxis.AutoRange == AutoRange.Always && renderPassInfo.PointSeries != null && renderPassInfo.RenderableSeries != null)
            {
                var newRange = yAxis.CalculateYRange(renderPassInfo);
                if (newRange != null && newRange.IsDefined)
                {
                    return newRange;
                }
            }
            return yAxis.VisibleRange;
        }
    }
}
