/*
 * Series that exposes a MarketProfileSeriesHelper through a read-only property.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.MarketProfileSeries
{
    public interface  IMarketProfileRenderableSeries
    {
        MarketProfileSeriesHelper MarketProfileSeriesHelper { get; }
    }
}
