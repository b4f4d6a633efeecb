/*
 * Sets up a box plot series whose hit testing and drawing are each handled by one provider built
 * around this series, and gives it a box plot data label provider by default.
 */
using System.Collections.Generic;
using SciChart.Charting.Licensing;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastBoxPlotRenderableSeries : BaseBoxPlotRenderableSeries
    {
        private IHitTestProvider _hitTestProvider;
        private IEnumerable<ISeriesDrawingProvider> _drawingProviders;

        public FastBoxPlotRenderableSeries()
        {
            DefaultStyleKey = typeof (FastBoxPlotRenderableSeries);
            HitTestProvider = new BoxPlotSeriesHitTestProvider(this);

            // The series draws through exactly one provider, wrapped in an array to fit the
            // enumerable property.
            DrawingProviders = new[] { new BoxPlotSeriesDrawingProvider(this) };
            // SetCurrentValue sets a default without changing the property's value source, so
            // styles or bindings can still supply another provider.
            SetCurrentValue(DataLabelProviderProperty, new BoxPlotDataLabelProvider());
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
