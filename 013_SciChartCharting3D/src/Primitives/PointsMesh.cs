/*
 * Non-instanced point mesh textured by the marker's point texture, with WPF colours packed to ARGB
 * for the base class.
 */
using System.Windows;
using System.Windows.Media;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.PointMarkers;

namespace SciChart.Charting3D.Primitives
{
    public class PointsMesh : BRATETORPointsNonInstancedMesh, IPointsMesh
    {
        /// <summary>
        /// Requires a BaseTexturePointMarker3D; other marker types fail the cast.
        /// </summary>
        public PointsMesh(float pointSize, BasePointMarker3D pointMarker)
            : base(pointSize, ((BaseTexturePointMarker3D) pointMarker).PointTexture.NativeTexture)
        {}

        public void SetVertexColor(System.Windows.Media.Color color)
        {
            base.SetVertexColor(color.ToArgb());
        }
    }
}
