using SciChart.Charting3D.Interop;
using SciChart.Core.Extensions;

namespace SciChart.Charting3D.PointMarkers
{
    /// <summary>
    /// Implements <see cref="BasePointMarker3D"/> and provides a basic framework for all texture-based PointMarkers
    /// </summary>
    /// <seealso cref="CustomPointMarker3D" />
    /// <seealso cref="EllipsePointMarker3D" />
    /// <seealso cref="QuadPointMarker3D" />
    /// <seealso cref="TrianglePointMarker3D" />
    public abstract class BaseTexturePointMarker3D : BasePointMarker3D
    {
        /// <summary>
        /// Gets the point texture.
        /// </summary>
        /// <value>
        /// The point texture.
        /// </value>
        public abstract Texture2D PointTexture { get; }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Texture is released only on an explicit Dispose, never from the finalizer.
            if (disposing)
            {
                PointTexture.SafeDispose();
            }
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
                // Every texture marker reports TexturedQuad; subclasses differ only in the texture
                // they supply.
                return MarkerType.TexturedQuad;
            }
        }
    }
}
