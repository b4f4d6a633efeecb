using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Core.Utility;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Radar series do not implement IRenderableSeries. They repeat similar members and draw and
    /// hit-test through their own OnDraw and HitTest.
    /// </summary>
    public interface IRadarPolygonRenderableSeries : IXmlSerializable
    {
        bool AntiAliasing { get; set; }
        /// <summary>
        /// Gets or sets the stroke <see cref="Color"/> of this RenderableSeries line
        /// </summary>
        Color Stroke { get; set; }

        /// <summary>
        /// Gets or sets the fill <see cref="Color"/> of this RenderableSeries
        /// </summary>
        Brush Fill { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether it is selected or not. If set to true the <see cref="SelectedSeriesStyle"/> will be applied
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets the line's stroke thickness, measured in pixels
        /// </summary>
        int StrokeThickness { get; set; }
        /// <summary>
        /// Unlike IRenderableSeries, the data here is a collection of radar point view models
        /// rather than an IDataSeries.
        /// </summary>
        ObservableCollection<IRadarPointViewModel> DataSeries { get; set; }
        /// <summary>
        /// This style is applied when IsSelected is true.
        /// </summary>
        Style SelectedSeriesStyle { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible or not
        /// </summary>
        bool IsVisible { get; set; }
        /// <summary>
        /// Gets a value indicating whether this instance is filled or not.
        /// </summary>
        bool IsFilled { get; set; }
        /// <summary>
        /// Gets or sets the point-marker
        /// </summary>
        IPointMarker PointMarker { get; set; }
        /// <summary>
        /// Gets or sets the PointMarker used normally when <see cref="BaseRenderableSeries.IsSelected"/> == true seriesViewModel.
        /// </summary>
        IPointMarker SelectedPointMarker { get; set; }
        /// <summary>
        /// Gets or sets an optional DataTemplate which customizes the Legend symbol for this RenderableSeries
        /// </summary>
        DataTemplate LegendMarkerTemplate { get; set; }
        /// <summary>
        /// Gets or sets the parent surface
        /// </summary>
        ISciChartRadarSurface ParentSurface { get; set; }
        /// <summary>
        /// Gets or sets the name of the series.
        /// </summary>
        /// <value>The name of the series.</value>
        string SeriesName { get; set; }
        double Opacity { get; set; }
        IServiceContainer Services { get; set; }
        /// <summary>
        /// Reports whether the series currently has what it needs to be drawn.
        /// </summary>
        bool IsValidForDrawing { get; }
        /// <summary>
        /// Draws directly onto the supplied render context.
        /// </summary>
        void OnDraw(IRenderContext2D renderContext);
        /// <summary>
        /// Hit-tests a mouse point and returns radar series info for that point.
        /// </summary>
        RadarSeriesInfo HitTest(Point mousePoint);

        event EventHandler SelectionChanged;
    }
}
