/*
 * Constructs a ternary scatter series that hands hit testing and drawing to scatter providers,
 * each built around this series instance.
 */
namespace SciChart.Charting.Visuals.RenderableSeries
{
    using System.Collections.Generic;
    using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
    using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

    /// <summary>
    /// Represents a series of ternary points with a scatter style.
    /// </summary>
    [LicenseProvider(typeof (Licensing.RenderableSeriesQuasaliaLicenseProvider))]
    public class TernaryScatterRenderableSeries : BaseTernaryRenderableSeries
    {
        public TernaryScatterRenderableSeries()
        {
            // Makes the default style lookup use this type's key rather than the base series' key.
            this.DefaultStyleKey = typeof (TernaryScatterRenderableSeries);
            this.HitTestProvider = new TernaryScatterSeriesHitTestProvider(this);
            // Drawing goes through a one-element array, so exactly one scatter provider renders
            // this series.
            this.DrawingProviders = new TernaryScatterSeriesDrawingProvider[] { new TernaryScatterSeriesDrawingProvider(this) };
        }
        public override IHitTestProvider HitTestProvider { get; protected set; }

        /// <summary>
        /// Protected setters let only this class or subclasses swap providers.
        /// </summary>
        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders { get; protected set; }
    }
}
