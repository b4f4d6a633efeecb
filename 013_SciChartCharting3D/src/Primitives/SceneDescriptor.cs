namespace SciChart.Charting3D.Primitives
{
    /// <summary>
    /// Holds the display options for a scene. The properties are plain values with no checks, and
    /// AxisCubeDescriptor may be null.
    /// </summary>
    public class SceneDescriptor : ISceneDescriptor
    {
        /// <summary>
        /// Gets or sets the value that determines if the FPS counter is on or off.
        /// </summary>
        public bool DrawFps { get; set; }

        /// <summary>   
        /// Gets or sets the value that determines if the axes gizmo visible or not.
        /// </summary>
        public bool DrawXyzGizmo { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IAxisCubeDescriptor"/> which describes the axes layout around the 3D scene. For 3D only feature
        /// </summary>
        public IAxisCubeDescriptor AxisCubeDescriptor { get; set; }
    }
}
