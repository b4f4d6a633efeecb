/*
 * Non-instanced point mesh built with point size 0 and no texture, taking WPF colours packed to
 * ARGB.
 */
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Primitives
{
    public class PointsPixelsMesh : BRATETORPointsNonInstancedMesh, IPointsMesh
    {
        public void SetVertexColor(System.Windows.Media.Color color)
        {
            base.SetVertexColor(color.ToArgb());
        }

        public PointsPixelsMesh()
            : base(0f, null)
        {}
    }
}
