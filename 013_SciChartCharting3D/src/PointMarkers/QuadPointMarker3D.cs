using System.Windows;
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.PointMarkers
{
    /// <summary>
    /// Implements a QuadPointMarker on a surface-mesh or point-cloud series
    /// </summary>
    /// <seealso cref="SciChart.Charting3D.PointMarkers.BaseTexturePointMarker3D" />
    public class QuadPointMarker3D : BaseTexturePointMarker3D
    {
        /// <summary>
        /// QuadPointMarker3D constructor
        /// </summary>
        public QuadPointMarker3D()
        {
            // Selects the Quad-specific default style instead of the base class key.
            DefaultStyleKey = typeof(QuadPointMarker3D);
        }

        /// <summary>
        /// Gets the point texture.
        /// </summary>
        /// <value>
        /// The point texture.
        /// </value>
        public override Texture2D PointTexture
        {
            // Uses the Default texture template, fetched from the AssetManager on each get.
            get { return AssetManager.GetTexture(SciChartTextureTemplate.Default); }
        }
    }
}
