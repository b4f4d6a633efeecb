using System;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D
{
    /// <summary>
    /// The view of the 3D scene on a surface: its root entity and the camera that looks at it.
    /// </summary>
    public interface IViewport3D : IDisposable
    {
        ISciChart3DSurface ParentSurface { get; }

        IBaseSceneEntity RootEntity { get; set; }

        ICameraController CameraController { get; }

        void AttachCamera(ICameraController camera);

        void SetCoordinateSystem(CoordinateSystem3D coordinateSystem);
    }

    /// <summary>
    /// The camera of a 3D surface: where it stands, what it looks at and how far from it.
    /// </summary>
    public interface ICameraController
    {
        /// <summary>
        /// Raised when the camera moved, so the surface redraws.
        /// </summary>
        event EventHandler CameraUpdated;

        Vector3 Position { get; }

        Vector3 Target { get; set; }

        float Radius { get; set; }

        /// <summary>
        /// Whether the camera is fitted to the world when it is attached to a surface.
        /// </summary>
        bool ZoomToFitOnAttach { get; set; }
    }
}
