/*
 * Hit-tests extreme scatter series by using the default nearest-point search with the radius
 * widened for the point marker size, and with interpolation always off whatever the caller passes.
 */
using System.Windows;
using SciChart.Charting.ViewportManagers;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Common.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class ExtremeScatterSeriesHitTestProvider : DefaultHitTestProvider<ExtremeScatterRenderableSeries>
    {
        public ExtremeScatterSeriesHitTestProvider(ExtremeScatterRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            return base.HitTestInternal(rawPoint, GetHitTestRadiusConsideringPointMarkerSize(hitTestRadius), false);
        }
    }
}
