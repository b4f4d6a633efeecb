using System.Windows.Media;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Visuals.PaletteProviders
{
    /// <summary>
    /// Defines an implementation of <see cref="SeriesPaletteProvider"/> which handles overriding 
    /// stroke colours
    /// </summary>
    public interface IStrokePaletteProvider : IPaletteProvider
    {
        /// <summary>
        /// Defines a method called for each data-point rendered, allowing overriding of the stroke colour of the series at that datapoint
        /// </summary>
        /// <param name="rSeries"></param>
        /// <param name="index"></param>
        /// <param name="metadata"></param>
        /// <returns></returns>
        Color? OverrideStrokeColor(IRenderableSeries rSeries, int index, IPointMetadata metadata);
    }
}
