/*
 * Palette provider that can return a replacement Style for a histogram bar, given its value, bid
 * or ask side and mode.
 */
using System.Windows;
using SciChart.Charting.Model;
using SciChart.Charting.Visuals.PaletteProviders;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface IHistoBarPaletteProvider : IPaletteProvider
    {
        Style OverrideBarStyle(IRenderableSeries rSeries, double value, BidOrAsk barType, HistogramMode histogramMode);
    }
}
