using System.Collections.Generic;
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
        private IHitTestProvider _hitTestProvider;
        private IEnumerable<ISeriesDrawingProvider> _drawingProviders;

        public FastColumnRenderableSeries()
        {
            DefaultStyleKey = typeof(FastColumnRenderableSeries);
            HitTestProvider = new ColumnSeriesHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new ColumnSeriesDrawingProvider(this) };
        }

        public override IHitTestProvider HitTestProvider
        {
            get { return _hitTestProvider; }
            protected set { _hitTestProvider = value; }
        }

        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders
        {
            get { return _drawingProviders; }
            protected set { _drawingProviders = value; }
        }
    }
}
