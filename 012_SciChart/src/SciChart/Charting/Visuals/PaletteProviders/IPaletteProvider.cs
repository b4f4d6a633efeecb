using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Visuals.PaletteProviders
{
    /// <summary>
    /// Defines an implementation of <see cref="SeriesPaletteProvider"/>
    /// </summary>
    public interface IPaletteProvider
    {
        /// <summary>
        /// Starts initialization of the palette provider startegy
        /// </summary>
        /// <param name="rSeries"></param>
        void OnBeginSeriesDraw(IRenderableSeries rSeries);
    }
}
