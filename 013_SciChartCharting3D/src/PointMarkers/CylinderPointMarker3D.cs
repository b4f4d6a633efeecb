using System.Windows;

namespace SciChart.Charting3D.PointMarkers
{
    using Interop;

    /// <summary>
    /// Implements a CylinderPointMarker on a surface-mesh or point-cloud series
    /// </summary>
    /// <seealso cref="SciChart.Charting3D.PointMarkers.BaseMeshPointMarker3D" />
    public class CylinderPointMarker3D : BaseMeshPointMarker3D
    {
        /// <summary>
        /// CylinderPointMarker3D constructor
        /// </summary>
        public CylinderPointMarker3D()
        {
            // Selects the Cylinder-specific default style instead of the base class key.
            DefaultStyleKey = typeof(CylinderPointMarker3D);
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
            get { return AssetManager.GetMesh(SciChartMeshTemplate.Cylinder); }
        }
    }
}
