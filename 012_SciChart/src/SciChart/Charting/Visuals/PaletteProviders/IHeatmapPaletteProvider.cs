using System;
using System.Windows.Media;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Visuals.PaletteProviders
{
    /// <summary>
    /// Defines an implementation of an <see cref="IPaletteProvider"/> where only <see cref="HeatmapRenderableSeries"/>
    /// are suppored
    /// </summary>
    public interface IHeatmapPaletteProvider : IPaletteProvider
    {
        /// <summary>
        /// Defines a method called for each data-point rendered for the <see cref="HeatmapRenderableSeries"/>, allowing
        /// overriding the cell color of the series at that cell
        /// </summary>
        /// <param name="rSeries"></param>
        /// <param name="xIndex"></param>
        /// <param name="yIndex"></param>
        /// <param name="zValue"></param>
        /// <param name="cellColor"></param>
        /// <param name="metadata"></param>
        /// <returns></returns>
        Color? OverrideCellColor(IRenderableSeries rSeries, int xIndex, int yIndex, IComparable zValue, Color cellColor, IPointMetadata metadata);
    }
}
