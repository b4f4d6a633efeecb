/*
 * Sets up a column series from the shared column base: it sets its own default style key and
 * builds a column hit-test provider and a single column drawing provider, both bound to this
 * series.
 */
using SciChart.Charting.Licensing;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Draws an X, Y data series as columns.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastColumnRenderableSeries : BaseColumnRenderableSeries
    {
        public FastColumnRenderableSeries()
        {
            DefaultStyleKey = typeof(FastColumnRenderableSeries);
            HitTestProvider = new ColumnSeriesHitTestProvider(this);
            // The column provider is the only entry in this list, so no point-marker provider is
            // added here.
            DrawingProviders = new ISeriesDrawingProvider[] { new ColumnSeriesDrawingProvider(this) };
        }
    }
}
