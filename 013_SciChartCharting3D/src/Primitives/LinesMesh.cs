/*
 * Adapts the native line mesh to ILinesMesh by adding overloads that take a WPF Color and a
 * Vector3 and forward them to the base ARGB colour and per-float vertex methods.
 */
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Primitives
{
    public class LinesMesh : BRATETORLinesMesh, ILinesMesh
    {
        static LinesMesh()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        public LinesMesh(float lineThickness, bool isStrips, bool isAntiAlias)
          : base(lineThickness, isStrips, isAntiAlias)
        {
        }

        public void SetVertexColor(System.Windows.Media.Color color)
        {
            base.SetVertexColor(color.ToArgb());
        }

        public void SetVertex3(Vector3 xyzVector)
        {
            SetVertex3(xyzVector.x, xyzVector.y, xyzVector.z);
        }
    }
}
