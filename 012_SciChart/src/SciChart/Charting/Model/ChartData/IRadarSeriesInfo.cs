/*
 * Display data for one radar series: name, stroke and thickness, fill, point marker and selection
 * state. It also holds an XY point, the axis title, the closest data point and its formatted
 * value, plus a read-only link to the polygon renderable series.
 */
namespace SciChart.Charting.Model.ChartData
{
    using System.Windows;
    using System.Windows.Media;
    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting.Visuals.PointMarkers;
    using SciChart.Charting.Visuals.RenderableSeries;

    public interface IRadarSeriesInfo
    {
        string SeriesName { get; set; }

        Color Stroke { get; set; }

        bool IsSelected { get; set; }

        int StrokeThickness { get; set; }

        IPointMarker PointMarker { get; set; }

        Brush Fill { get; set; }

        Point XyCoordinate { get; set; }

        string AxisTitle { get; set; }

        IRadarPointViewModel ClosestDataPoint { get; set; }

        string FormattedDataValue { get; set; }

        IRadarPolygonRenderableSeries RenderableSeries { get; }
    }
}
