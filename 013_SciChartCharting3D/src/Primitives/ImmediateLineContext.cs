/*
 * Wraps one immediate-mode line batch in a disposable object: the constructor opens the batch with
 * the given stroke thickness, the colour and vertex calls feed it, and Dispose closes it, so
 * callers use it in a using block and make no calls after disposal.
 */
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Primitives
{
    public class ImmediateLineContext : IImmediateLineContext
    {
        /// <summary>
        /// Loads the native libraries before any engine call made by this class.
        /// </summary>
        static ImmediateLineContext()
        {
            BRATETORDllLoader.InitNativeLibs();
        }
    
        public ImmediateLineContext(float strokeThickness)
        {
            BrateZaEngine3D.BeginLines(strokeThickness, false);
        }

        public void SetVertexColor(System.Windows.Media.Color color)
        {
            BrateZaEngine3D.LineColor4f(
                color.R*RHelpers.Byte2Float,
                color.G*RHelpers.Byte2Float,
                color.B*RHelpers.Byte2Float,
                color.A*RHelpers.Byte2Float);
        }

        public void SetVertexColor(uint colorArgb)
        {
            BrateZaEngine3D.LineColorARGB(colorArgb);
        }

        public void SetVertex3(float x, float y, float z)
        {
            BrateZaEngine3D.LineVertex3f(x, y, z);
        }

        public void Dispose()
        {
            BrateZaEngine3D.EndLines();
        }
    }
}
