using System.Collections.ObjectModel;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Framework;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// Defines the primary interface of a date rendering surface that may contain RenderableSeries and is renderable by our SCICHART core RenderLoop
    /// </summary>
    public interface ISciChartRadarSurface : ISciChartSurfaceBase, ISuspendable, IInvalidatableElement
    {

        ObservableCollection<IRadarPolygonRenderableSeries> RenderableSeries { get; }

        /// <summary>
        /// Selection is held in a separate collection of the same type as RenderableSeries.
        /// </summary>
        ObservableCollection<IRadarPolygonRenderableSeries> SelectedRenderableSeries { get; }

        /// <summary>
        /// RootGrid publishes mouse and touch events and supports hit testing through IMainGrid.
        /// </summary>
        IMainGrid RootGrid { get; }
        
        ObservableCollection<RadarAxis> RadarAxes { get; }


        /// <summary>
        /// AutoAxisLength and AutoAxisAngle are separate flags and can be set independently.
        /// </summary>
        bool AutoAxisLength { get; set; }
        bool AutoAxisAngle { get; set; }

        double AxisAngleOffset { get; set; }

        bool DrawSeriesAboveAxis { get; set; }

        double CentralAxisOffset { get; set; }
    }
}
