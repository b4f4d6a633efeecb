/*
 * A view model for one radar polygon series: name, fill and whether it is filled, stroke and
 * thickness, point markers for normal and selected states, visibility, selection style and
 * anti-aliasing.
 */
namespace SciChart.Charting.Model.ChartSeries
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Media;
    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting.Visuals.PointMarkers;

    public interface IRadarPolygonRenderableSeriesViewModel : ISciChartElementViewModel, INotifyPropertyChanged
    {
        string SeriesName { get; set; }

        bool IsFilled { get; set; }

        Brush Fill { get; set; }

        DataTemplate LegendMarkerTemplate { get; set; }

        IPointMarker SelectedPointMarker { get; set; }

        IPointMarker PointMarker { get; set; }

        bool IsVisible { get; set; }

        Style SelectedSeriesStyle { get; set; }

        /// <summary>
        /// Holds radar point view models in an ObservableCollection, so adding or removing points
        /// raises CollectionChanged.
        /// </summary>
        ObservableCollection<IRadarPointViewModel> DataSeries { get; set; }

        int StrokeThickness { get; set; }

        bool IsSelected { get; set; }

        Color Stroke { get; set; }

        bool AntiAliasing { get; set; }
    }
}
