using System;
using SciChart.Charting3D.Primitives;
using SciChart.Core.Framework;

namespace SciChart.Charting3D
{
    /// <summary>
    /// The view of the 3D scene on a surface: its root entity and the camera that looks at it.
    /// </summary>
    public interface IViewport3D : IDisposable
    {
        ISciChart3DSurface ParentSurface { get; set; }

        IBaseSceneEntity RootEntity { get; set; }

        ICameraController CameraController { get; }

        void AttachCamera(ICameraController camera);

        void SetCoordinateSystem(CoordinateSystem3D coordinateSystem);

        /// <summary>
        /// The render surface was laid out at this size in pixels.
        /// </summary>
        void OnViewportResized(int width, int height);
    }

    /// <summary>
    /// The camera of a 3D surface: where it stands, what it looks at and how far from it.
    /// </summary>
    public interface ICameraController : ISuspendable
    {
        string CameraId { get; set; }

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

        CameraProjectionMode ProjectionMode { get; set; }

        /// <summary>
        /// The width and height of the world the orthogonal projection shows.
        /// </summary>
        float OrthoWidth { get; set; }

        float OrthoHeight { get; set; }

        /// <summary>
        /// The target and radius that frame the box: its centre, and the distance from which the
        /// sphere around it fills the view.
        /// </summary>
        void CalculateRadiusToFit(BoundingBox boundingBox, out Vector3 target, out float radius);
    }
}
