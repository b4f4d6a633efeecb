/*
 * Draws X, Y data as a line with point markers. The constructor fills the hit-test and drawing
 * providers, which this class keeps in its own fields through overridden properties. Since there
 * is no override of GetIsValidForDrawing, the base rule decides whether it draws.
 */
using System.Collections.Generic;
using SciChart.Data.Model;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Draws an X, Y data series as a line through its points, with point markers on them.
    /// </summary>
    public class FastLineRenderableSeries : BaseRenderableSeries
    {
        /// <summary>
        /// Backing fields for the two overridden properties below; the constructor assigns both.
        /// </summary>
        private IHitTestProvider _hitTestProvider;
        private IEnumerable<ISeriesDrawingProvider> _drawingProviders;

        public FastLineRenderableSeries()
        {
            DefaultStyleKey = typeof(FastLineRenderableSeries);
            HitTestProvider = new LineSeriesHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new LineSeriesDrawingProvider<IPointSeries>(this), new PointMarkerDrawingProvider(this) };
        }

        /// <summary>
        /// The protected setter lets only this class and subclasses swap the hit-test provider; the
        /// getter returns the field as it is.
        /// </summary>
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
