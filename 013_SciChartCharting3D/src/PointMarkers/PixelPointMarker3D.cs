namespace SciChart.Charting3D.PointMarkers
{
    /// <summary>
    /// Implements a PixelPointMarker on a surface-mesh or point-cloud series
    /// </summary>
    /// <seealso cref="SciChart.Charting3D.PointMarkers.BasePointMarker3D" />
    public class PixelPointMarker3D : BasePointMarker3D
    {
        /// <summary>
        /// PixelPointMarker3D constructor
        /// </summary>
        public PixelPointMarker3D()
        {
            DefaultStyleKey = typeof(PixelPointMarker3D);
            // Overrides the inherited default Size of 1 with 0 for pixel markers.
            Size = 0.0f;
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
                // Pixel markers use neither a mesh nor a texture, so disposal below has nothing to
                // release.
                return MarkerType.Pixel;
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }
    }
}
