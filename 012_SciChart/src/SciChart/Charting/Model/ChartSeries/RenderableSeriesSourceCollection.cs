/*
 * Closes the generic source collection base over plain renderable series and their view models;
 * the constructor only forwards the given sequence to the base.
 */
using System.Collections.Generic;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartSeries
{
    public class RenderableSeriesSourceCollection : SourceCollectionBase<IRenderableSeries, IRenderableSeriesViewModel>
    {
        public RenderableSeriesSourceCollection(IEnumerable<IRenderableSeriesViewModel> collection) : base(collection)
        {
        }
    }
}
