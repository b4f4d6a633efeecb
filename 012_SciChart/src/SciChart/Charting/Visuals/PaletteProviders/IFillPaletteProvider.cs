using System.Windows.Media;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Visuals.PaletteProviders
{
    /// <summary>
    /// Defines an implementation of <see cref="IPaletteProvider"/> which handles overriding 
    /// pointmarker of <see cref="XyScatterRenderableSeries"/> and overriding formatting of other <see cref="PaletteProvider{T}"/>
    /// </summary>
    public interface IFillPaletteProvider : IPaletteProvider
    {
        /// <summary>
        /// Defines a method called for each data-point rendered, allowing overriding the fill brush for the data-point
        /// for applicable <see cref="IRenderableSeries"/> including <see cref="BubbleRenderableSeries"/>
        /// and <see cref="MountainRenderableSeries"/>
        /// </summary>
        /// <param name="rSeries"></param>
        /// <param name="index"></param>
        /// <param name="metadata"></param>
        /// <returns></returns>
        Brush OverrideFillBrush(IRenderableSeries rSeries, int index, IPointMetadata metadata);
    }
}
