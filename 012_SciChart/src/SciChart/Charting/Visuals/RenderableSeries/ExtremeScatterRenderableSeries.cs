using System.Collections.Generic;
using SciChart.Charting.Licensing;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Draws an X, Y data series as its point markers only, all of them: it is not resampled.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class ExtremeScatterRenderableSeries : BaseRenderableSeries
    {

        public ExtremeScatterRenderableSeries()
        {
            DefaultStyleKey = typeof(ExtremeScatterRenderableSeries);
            SetCurrentValue(ResamplingModeProperty, ResamplingMode.None);
            HitTestProvider = new ExtremeScatterSeriesHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new ExtremeScatterSeriesDrawingProvider(this) };
        }

        /// <summary>
        /// Without a point marker there is nothing to draw.
        /// </summary>
        protected override bool GetIsValidForDrawing()
        {
            return base.GetIsValidForDrawing() && PointMarker != null;
        }
    }
}
