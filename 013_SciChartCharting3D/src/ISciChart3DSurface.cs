/*
 * A 3D chart surface. It exposes an observable collection of renderable series, a 3D viewport and
 * root grid, settable X, Y and Z axes, a chart modifier, a camera, a viewport manager and world
 * dimensions as a Vector3. It can arrange itself and returns a Size. Through ISciChartController3D
 * it also gains Z-axis zoom extents.
 */
using System.Collections.ObjectModel;
using System.Windows;

using SciChart.Charting.Services;
using SciChart.Charting.Visuals;
using SciChart.Charting3D.Axis;
using SciChart.Charting3D.Modifiers;
using SciChart.Charting3D.RenderableSeries;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Data.Model;


namespace SciChart.Charting3D
{
    public interface ISciChart3DSurface : ISciChartSurfaceBase, ISuspendable, IInvalidatableElement, ISciChartController3D
    {
        ObservableCollection<IRenderableSeries3D> RenderableSeries { get; }
        IViewport3D Viewport3D { get; }

        IMainGrid RootGrid { get; }
        IAxis3D ZAxis { get; set; }
        IAxis3D YAxis { get; set; }
        IAxis3D XAxis { get; set; }

        IChartModifier3D ChartModifier { get; set; }

        ICameraController Camera { get; set; }

        IViewportManager3D ViewportManager { get; set; }

        Vector3 WorldDimensions { get; set; }
        
        Size OnArrangeSciChart();

        /// <summary>
        /// Mouse capture is taken and released in pairs; CaptureMouse reports success as a bool.
        /// </summary>
        bool CaptureMouse();

        void ReleaseMouseCapture();
    }
}
