using System;
using System.IO;
using SciChart.Core.Cpp.Interop;
using SciChart.Core.Helpers;

namespace SciChart.Data.Interop
{
    /// <summary>
    /// Loads the native 2D engine and core libraries once, before any of the engine wrappers is
    /// used. The libraries travel as resources of this assembly under Resources.x64 / .x86; this
    /// build has none, so nothing is loaded.
    /// </summary>
    public static class Charting2DNativeDllsLoader
    {
        private const string EngineDll = "BrateZaEngine2D.dll";
        private static volatile bool _initialized;

        public static void InitNativeLibs()
        {
            lock (typeof(Charting2DNativeDllsLoader))
            {
                if (_initialized)
                {
                    return;
                }

                CoreDllLoader.TryLoadCoreLibrary();

                var assembly = typeof(Charting2DNativeDllsLoader).Assembly;
                var folder = Environment.Is64BitProcess ? ".Resources.x64." : ".Resources.x86.";
                NativeDllLoader.LoadDllFromResource(assembly, assembly.GetName().Name + folder + EngineDll, Path.Combine(NativeDllLoader.DependenciesPath, EngineDll), true);

                _initialized = true;
            }
        }
    }
}
