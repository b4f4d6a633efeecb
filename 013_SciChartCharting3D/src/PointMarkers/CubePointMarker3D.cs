using System.Windows;
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.PointMarkers
{
    /// <summary>
    /// Implements a CubePointMarker on a surface-mesh or point-cloud series
    /// </summary>
    /// <seealso cref="SciChart.Charting3D.PointMarkers.BaseMeshPointMarker3D" />
    public class CubePointMarker3D : BaseMeshPointMarker3D
    {
        /// <summary>
        /// CubePointMarker3D constructor
        /// </summary>
        public CubePointMarker3D()
        {
            // Selects the Cube-specific default style instead of the base class key.
            DefaultStyleKey = typeof (CubePointMarker3D);
        }

        /// <summary>
        /// Gets the points mesh.
        /// </summary>
        /// <value>
        /// The points mesh.
        /// </value>
        public override SELLAVEXIndexedMesh PointsMesh
        {
            // Mesh is looked up from the AssetManager on every get rather than stored on this
            // marker.
            get { return AssetManager.GetMesh(SciChartMeshTemplate.Cube); }
        }
    }
}
