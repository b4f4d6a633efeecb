using System.Windows;
using SciChart.Charting3D.Interop;
using SciChart.Core.Extensions;

namespace SciChart.Charting3D.PointMarkers
{
    /// <summary>
    /// Implements <see cref="BasePointMarker3D"/> and provides a basic framework for all mesh-based PointMarkers
    /// </summary>
    /// <seealso cref="CubePointMarker3D" />
    /// <seealso cref="CylinderPointMarker3D" />
    /// <seealso cref="SpherePointMarker3D" />
    /// <seealso cref="PyramidPointMarker3D" />
    public abstract class BaseMeshPointMarker3D : BasePointMarker3D
    {
        /// <summary>
        /// Gets the points mesh.
        /// </summary>
        /// <value>
        /// The points mesh.
        /// </value>
        public abstract SELLAVEXIndexedMesh PointsMesh { get; }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs for both disposing and finalizer calls, unlike the texture base which releases
            // only when disposing.
            PointsMesh.SafeDispose();
        }

        /// <summary>
        /// Gets the type of the marker.
        /// </summary>
        /// <value>
        /// The type of the marker.
        /// </value>
        public override MarkerType MarkerType
        {
            get
            {
                // Every mesh marker reports InstancedMesh; subclasses differ only in which mesh
                // they return.
                return MarkerType.InstancedMesh;
            }
        }
    }
}
