using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Lets a series be drawn without depending on the surface type.
    /// IRenderableSeries.DrawingProviders lists the providers for each series.
    /// </summary>
    public interface ISeriesDrawingProvider
    {
        /// <summary>
        /// Raised once at the start of a RenderPass to allow the provider to cache data
        /// </summary>
        /// <param name="renderContext"></param>
        void OnBeginRenderPass(IRenderContext2D renderContext);

        /// <summary>
        /// Raised for each <see cref="IRenderableSeries"/> within the RenderPass
        /// </summary>
        /// <param name="renderContext"></param>
        /// <param name="renderPassData"></param>
        void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData);

        /// <summary>
        /// Raised when a <see cref="IRenderableSeries"/> property has changed to allow the provider to cache data in OnBeginRenderPass if required
        /// </summary>
        /// <param name="propertyName"></param>
        void OnNotifySeriesPropertyChanged(string propertyName);
    }
}
