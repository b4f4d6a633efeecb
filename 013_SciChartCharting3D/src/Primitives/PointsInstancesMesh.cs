/*
 * Point mesh built from the marker's own mesh and drawn with the engine's models instance shader;
 * WPF colours are packed to ARGB for the base class.
 */
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.PointMarkers;

namespace SciChart.Charting3D.Primitives
{
    public class PointsInstancesMesh : BRATETORPointsInstancesMesh, IPointsMesh
    {
        /// <summary>
        /// The marker must be a BaseMeshPointMarker3D; any other type fails the cast with
        /// InvalidCastException.
        /// </summary>
        public PointsInstancesMesh(float pointSize, BasePointMarker3D pointMarker)
            : base(pointSize, ((BaseMeshPointMarker3D) pointMarker).PointsMesh)
        {
        }

        public void Draw()
        {
            Draw(BrateZaEngine3D.GetModelsInstanceShader(false));
        }

        public void SetVertexColor(System.Windows.Media.Color color)
        {
            base.SetVertexColor(color.ToArgb());
        }
    }
}
