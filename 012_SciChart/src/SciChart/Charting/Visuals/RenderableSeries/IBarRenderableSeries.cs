namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Base interface for <see cref="FastBarRenderableSeries"/>   <see cref="FastColumnRenderableSeriesBase{TEllipseSeries}"/> <see cref="FastCandlestickRenderableSeries"/>
    /// </summary>
    public interface IBarRenderableSeries : IRenderableSeries
    {
        /// <summary>
        /// Gets the data-point width in absolute (data) coordinates
        /// </summary>
        double DataPointWidth { get; }

        /// <summary>
        /// Gets the <see cref="DataPointWidthMode"/> which dictates how the <see cref="BaseRenderableSeries.DataPointWidth"/> is interpreted
        /// </summary>
        DataPointWidthMode DataPointWidthMode { get; }

        /// <summary>
        /// Gets the <see cref="IUniformDataPointWidthProvider"/> instance which can be used to get <see cref="BaseRenderableSeries.DataPointWidth"/> on the fly or<c>null</c> first time.
        /// </summary>
        /// <remarks>This can be either <see cref="UniformSpacingDataPointWidthProvider"/> or <see cref="UniformDataPointWidthProvider"/></remarks>
        IUniformDataPointWidthProvider DataPointWidthProvider { get; }
    }
}
