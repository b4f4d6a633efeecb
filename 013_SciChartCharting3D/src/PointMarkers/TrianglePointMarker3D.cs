using System.Windows;
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.PointMarkers
{
    /// <summary>
    /// Implements a TrianglePointMarker on a surface-mesh or point-cloud series
    /// </summary>
    /// <seealso cref="SciChart.Charting3D.PointMarkers.BaseTexturePointMarker3D" />
    public class TrianglePointMarker3D : BaseTexturePointMarker3D
    {
        /// <summary>
        /// TrianglePointMarker3D constructor
        /// </summary>
        public TrianglePointMarker3D()
        {
            // Selects the Triangle-specific default style instead of the base class key.
            DefaultStyleKey = typeof(TrianglePointMarker3D);
        }

        /// <summary>
        /// Gets the point texture.
        /// </summary>
        /// <value>
        /// The point texture.
        /// </value>
        public override Texture2D PointTexture
        {
            // Uses the Triangle texture template, fetched from the AssetManager on each get.
            get { return AssetManager.GetTexture(SciChartTextureTemplate.Triangle); }
        }
    }
}
