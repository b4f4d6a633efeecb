using System.Collections.Generic;
using SciChart.Charting.Licensing;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Draws an X, Y data series as a line with the area down to <see cref="BaseRenderableSeries.ZeroLineY"/>
    /// filled, and point markers on the points.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastMountainRenderableSeries : BaseMountainRenderableSeries
    {

        public FastMountainRenderableSeries()
        {
            DefaultStyleKey = typeof(FastMountainRenderableSeries);
            HitTestProvider = new MountainSeriesHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new MountainSeriesDrawingProvider(this), new PointMarkerDrawingProvider(this) };
        }

        /// <summary>
        /// A mountain draws when its line, its fill or its markers show.
        /// </summary>
        protected override bool GetIsValidForDrawing()
        {
            return base.GetIsValidForDrawing() && ((StrokeThickness > 0 && Stroke.A > 0) || Fill != null || PointMarker != null);
        }
    }
}
