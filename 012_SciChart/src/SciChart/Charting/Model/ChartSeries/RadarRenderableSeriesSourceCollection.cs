/*
 * Specializes the generic source collection base for radar polygon series, pairing each
 * IRadarPolygonRenderableSeries type with its view model interface and handing the given view
 * models to the base.
 */
using SciChart.Charting.Visuals.RenderableSeries;
using System.Collections.Generic;

namespace SciChart.Charting.Model.ChartSeries
{
    public class RadarRenderableSeriesSourceCollection : SourceCollectionBase<IRadarPolygonRenderableSeries, IRadarPolygonRenderableSeriesViewModel>
    {
        public RadarRenderableSeriesSourceCollection(IEnumerable<IRadarPolygonRenderableSeriesViewModel> collection)
                : base(collection)
        {
        }
    }
}
