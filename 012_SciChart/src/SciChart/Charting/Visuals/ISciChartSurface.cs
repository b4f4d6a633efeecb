using System.Collections.ObjectModel;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.HistoryManagers;
using SciChart.Charting.ViewportManagers;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// What every chart surface has: the render surface it draws on, its services and the lock
    /// that data updates and drawing share.
    /// </summary>
    public interface ISciChartSurfaceBase : ISuspendable, IInvalidatableElement
    {
        IRenderSurface2D RenderSurface { get; set; }

        IServiceContainer Services { get; set; }

        object SyncRoot { get; }

        /// <summary>
        /// The element of the template that publishes the mouse input to the modifiers.
        /// </summary>
        IMainGrid RootGrid { get; }

        /// <summary>
        /// Whether the series may prepare their data for drawing on several threads.
        /// </summary>
        bool EnableMultiThreadedRendering { get; }

        /// <summary>
        /// Raised after each frame is drawn.
        /// </summary>
        event System.EventHandler<System.EventArgs> Rendered;
    }

    /// <summary>
    /// A 2D chart: its series, X and Y axes, viewport manager, modifiers, zoom history and annotations.
    /// </summary>
    public interface ISciChartSurface : ISciChartSurfaceBase, ISciChartController
    {
        ObservableCollection<IRenderableSeries> RenderableSeries { get; set; }

        IAxis XAxis { get; set; }

        IAxis YAxis { get; set; }

        AxisCollection XAxes { get; set; }

        AxisCollection YAxes { get; set; }

        IViewportManager ViewportManager { get; set; }

        IZoomHistoryManager ZoomHistoryManager { get; set; }

        IChartModifier ChartModifier { get; set; }

        /// <summary>
        /// The layer over the series where the modifiers draw.
        /// </summary>
        IChartModifierSurface ModifierSurface { get; }

        AnnotationCollection Annotations { get; set; }

        IAnnotationCanvas AnnotationOverlaySurface { get; }

        IAnnotationCanvas AnnotationUnderlaySurface { get; }
    }
}
