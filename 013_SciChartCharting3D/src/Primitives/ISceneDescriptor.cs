/*
 * Scene-wide settings: the FPS and XYZ gizmo overlays plus the axis cube description.
 */
namespace SciChart.Charting3D.Primitives
{
    using SciChart.Charting.Visuals.Axes;

    public interface ISceneDescriptor
    {
        bool DrawFps { get; set; }

        bool DrawXyzGizmo { get; set; }

        IAxisCubeDescriptor AxisCubeDescriptor { get; set; }
    }
}
