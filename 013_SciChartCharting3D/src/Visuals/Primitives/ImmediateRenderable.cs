/*
 * Abstract base whose subclasses implement Draw; its static constructor loads the native libraries
 * before the type is first used.
 */
using SciChart.Charting.Common.Helpers;

namespace SciChart.Charting3D.Visuals.Primitives
{
    public abstract class ImmediateRenderable
    {
        static ImmediateRenderable()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        public abstract void Draw();
    }
}
