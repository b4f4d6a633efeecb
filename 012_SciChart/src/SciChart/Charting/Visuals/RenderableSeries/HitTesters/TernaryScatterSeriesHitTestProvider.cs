/*
 * Hit-tests a ternary scatter series with the base ternary test, widening the radius by the point
 * marker size and never interpolating.
 */
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class TernaryScatterSeriesHitTestProvider : TernarySeriesHitTestProvider
    {
        public TernaryScatterSeriesHitTestProvider(BaseTernaryRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            return base.HitTestInternal(rawPoint, this.GetHitTestRadiusConsideringPointMarkerSize(hitTestRadius), false);
        }
    }
}
