using System;
using SciChart.Core.Framework;

namespace SciChart.Charting3D
{
    /// <summary>
    /// The camera of a 3D surface: it looks at <see cref="Target"/> from <see cref="Radius"/> away
    /// along the Z axis, in perspective or orthogonal projection. Each change raises
    /// <see cref="CameraUpdated"/>, once for a batch of changes made while updates are suspended.
    /// </summary>
    public class CameraController : ICameraController
    {
        /// <summary>
        /// The field of view of the perspective projection: at this angle the sphere around a box
        /// fills the view from a distance equal to the box's diagonal.
        /// </summary>
        private const double FieldOfViewDegrees = 60.0;

        private Vector3 _target = Vector3.Zero;
        private float _radius;
        private CameraProjectionMode _projectionMode;
        private float _orthoWidth;
        private float _orthoHeight;

        public event EventHandler CameraUpdated;

        public string CameraId { get; set; }

        public bool ZoomToFitOnAttach { get; set; }

        /// <summary>
        /// Where the camera stands: <see cref="Radius"/> in front of the target.
        /// </summary>
        public Vector3 Position
        {
            get { return new Vector3(_target.X, _target.Y, _target.Z - _radius); }
        }

        public Vector3 Target
        {
            get { return _target; }
            set { Set(ref _target, value); }
        }

        public float Radius
        {
            get { return _radius; }
            set { Set(ref _radius, value); }
        }

        public CameraProjectionMode ProjectionMode
        {
            get { return _projectionMode; }
            set { Set(ref _projectionMode, value); }
        }

        public float OrthoWidth
        {
            get { return _orthoWidth; }
            set { Set(ref _orthoWidth, value); }
        }

        public float OrthoHeight
        {
            get { return _orthoHeight; }
            set { Set(ref _orthoHeight, value); }
        }

        public bool IsSuspended
        {
            get { return UpdateSuspender.GetIsSuspended(this); }
        }

        public IUpdateSuspender SuspendUpdates()
        {
            return new UpdateSuspender(this);
        }

        public void ResumeUpdates(IUpdateSuspender suspender)
        {
            if (suspender.ResumeTargetOnDispose)
            {
                OnCameraUpdated();
            }
        }

        public void DecrementSuspend()
        {
        }

        public void CalculateRadiusToFit(BoundingBox boundingBox, out Vector3 target, out float radius)
        {
            var min = boundingBox.Min;
            var max = boundingBox.Max;
            target = new Vector3((min.X + max.X) / 2, (min.Y + max.Y) / 2, (min.Z + max.Z) / 2);

            var dx = max.X - min.X;
            var dy = max.Y - min.Y;
            var dz = max.Z - min.Z;
            var halfDiagonal = Math.Sqrt(dx * dx + dy * dy + dz * dz) / 2;
            radius = (float)(halfDiagonal / Math.Sin(FieldOfViewDegrees * Math.PI / 360.0));
        }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            if (!IsSuspended)
            {
                OnCameraUpdated();
            }
        }

        private void OnCameraUpdated()
        {
            CameraUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
