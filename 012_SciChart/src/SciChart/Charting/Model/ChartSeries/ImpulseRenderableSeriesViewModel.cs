/*
 * View-model for an impulse series that inherits data-label support and swaps in a bar-style
 * default label provider.
 */
using System;

using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;

namespace SciChart.Charting.Model.ChartSeries
{
    public class ImpulseRenderableSeriesViewModel : LabelCapableRenderableSeriesViewModel
    {
        /// <summary>
        /// The base constructor calls this, before any subclass fields are set.
        /// </summary>
        protected override IDataLabelProvider CreateDefaultDataLabelProvider()
        {
            return new BarDataLabelProvider();
        }

        public override Type ViewType
        {
            get { return typeof(FastImpulseRenderableSeriesForMvvm); }
        }
    }
}
