using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Visuals.PaletteProviders
{
    /// <summary>
    /// Defines an implementation of <see cref="IPaletteProvider"/> which handles overriding 
    /// pointmarkers
    /// </summary>
    public interface IPointMarkerPaletteProvider : IPaletteProvider
    {
        /// <summary>
        /// Defines a method called for each data-point rendered, allowing overriding the stroke colour of the series at that datapoint
        /// </summary>
        /// <param name="rSeries"></param>
        /// <param name="index"></param>
        /// <param name="metadata"></param>
        /// <returns></returns>
        PointPaletteInfo? OverridePointMarker(IRenderableSeries rSeries, int index, IPointMetadata metadata);
    }
}
