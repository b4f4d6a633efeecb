using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// Defines the SCICHART Point Label-Format provider for RenderableSeries
    /// </summary>
    public interface IPointLabelProvider
    {
        /// <summary>
        /// Called once-per series during the core rendering loop before DrawPointLabels() for that series
        /// </summary>
        /// <param name="rSeries">The RenderableSeries about to <see cref="IRenderableSeries.OnDrawPointLabels"/></param>
        void OnBeginSeriesDraw(IRenderableSeries rSeries);

        /// <summary>
        /// Called during the rendering loop before each <see cref="IRenderableSeries.OnDrawPointLabels"/> call. 
        /// Generates the text to be displayed in the label for the point at the index specified in the series
        /// </summary>
        /// <param name="rSeries">The RenderableSeries about to <see cref="IRenderableSeries.OnDrawPointLabels"/></param>
        /// <param name="index">The index of the data-point in the RenderableSeries</param>
        /// <param name="metadata">The Metadata at the specific index</param>
        string GetLabelText(IRenderableSeries rSeries, int index, IPointMetadata metadata);
    }
}
