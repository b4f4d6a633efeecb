/*
 * A common view model base: a free-form tag, a style key and the view type it maps to.
 */
namespace SciChart.Charting.Model.ChartSeries
{
    using System;
    using System.ComponentModel;

    public interface ISciChartElementViewModel : INotifyPropertyChanged
    {
        object Tag { get; set; }

        string StyleKey { get; set; }

        Type ViewType { get; }
    }
}
