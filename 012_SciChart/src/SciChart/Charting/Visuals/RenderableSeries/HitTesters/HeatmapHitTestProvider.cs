/*
 * Hit-tests heatmap series by converting the mouse pixel into X and Y data values and asking the
 * array heatmap data series for the hit info at that position.
 */
using Windows = System.Windows;

using SciChart.Charting.ViewportManagers;
using SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class HeatmapHitTestProvider : DefaultHitTestProvider<BaseHeatmapRenderableSeries>
    {
        public HeatmapHitTestProvider(BaseHeatmapRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Windows.Point rawPoint, double hitTestRadius, bool interpolate)
        {
            var dataSeries = RenderableSeries.DataSeries;
            var renderPassData = RenderableSeries.CurrentRenderPassData;
            var hitTestInfo = HitTestInfo.Empty;
            var heatmapDataSeries = dataSeries as IArrayHeatmapDataSeries;

            // Any other data series type yields HitTestInfo.Empty; the radius and interpolate
            // arguments are not used.
            if (heatmapDataSeries != null)
            {
                // Vertical charts swap the screen axes before the coordinate calculators convert
                // them.
                var x = renderPassData.IsVerticalChart ? rawPoint.Y : rawPoint.X;
                var y = renderPassData.IsVerticalChart ? rawPoint.X : rawPoint.Y;

                var dataValueX = renderPassData.XCoordinateCalculator.GetDataValue(x);
                var dataValueY = renderPassData.YCoordinateCalculator.GetDataValue(y);
                hitTestInfo = heatmapDataSeries.ToHitTestInfo(dataValueX, dataValueY);
                // The reported hit point is the raw mouse position.
                hitTestInfo.HitTestPoint = rawPoint;
            }

            return hitTestInfo;
        }
    }
}
