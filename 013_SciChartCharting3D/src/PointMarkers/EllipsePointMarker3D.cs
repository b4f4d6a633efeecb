using System.Windows;
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.PointMarkers
{
    /// <summary>
    /// Implements a EllipsePointMarker on a surface-mesh or point-cloud series
    /// </summary>
    /// <seealso cref="SciChart.Charting3D.PointMarkers.BaseTexturePointMarker3D" />
    public class EllipsePointMarker3D : BaseTexturePointMarker3D
    {
        /// <summary>
        /// EllipsePointMarker3D constructor
        /// </summary>
        public EllipsePointMarker3D()
        {
            // Selects the Ellipse-specific default style instead of the base class key.
            DefaultStyleKey = typeof(EllipsePointMarker3D);
        }

        /// <summary>
        /// Gets the point texture.
        /// </summary>
        /// <value>
        /// The point texture.
        /// </value>
        public override Texture2D PointTexture
        {
            // Uses the Circle texture template, fetched from the AssetManager on each get.
            get { return AssetManager.GetTexture(SciChartTextureTemplate.Circle); }
        }
    }
}
