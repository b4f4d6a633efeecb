/*
 * Pairs a data series with its renderable series. Obsolete with false only warns at compile time,
 * so existing uses still build.
 */
namespace SciChart.Charting.Model.ChartSeries
{
    using System;
    using System.ComponentModel;
    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting.Visuals.RenderableSeries;

    [Obsolete("SeriesSource is obsolete as of v4 SciChart WPF, and removed in SciChart v5 WPF. Please use the SeriesBinding Markup Extension Instead", false)]
    public interface IChartSeriesViewModel : INotifyPropertyChanged
    {
        IDataSeries DataSeries { get; set; }

        IRenderableSeries RenderSeries { get; set; }
    }
}
