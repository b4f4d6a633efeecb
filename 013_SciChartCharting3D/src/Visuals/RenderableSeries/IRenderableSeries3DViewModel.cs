/*
 * View-model contract for a 3D renderable series, covering visibility, stroke, selection, the data
 * series, a palette provider and a point marker.
 */
namespace SciChart.Charting3D.Visuals.RenderableSeries
{
    using System.Windows.Media;

    using SciChart.Charting.Model.ChartSeries;
    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.PointMarkers;
    using SciChart.Charting3D.RenderableSeries;
    using SciChart.Core.Utility;

    public interface IRenderableSeries3DViewModel : ISciChartElementViewModel
    {
        bool IsVisible { get; set; }

        /// <summary>
        /// Stroke is nullable here, unlike the non-nullable Stroke on IRenderableSeries3D.
        /// </summary>
        Color? Stroke { get; set; }

        bool IsSelected { get; set; }

        IDataSeries3D DataSeries { get; set; }

        IPaletteProvider3D PaletteProvider { get; set; }

        BasePointMarker3D PointMarker { get; set; }
    }
}
