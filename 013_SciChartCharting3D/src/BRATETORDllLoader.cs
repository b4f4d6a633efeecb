/*
 * Copies the native 3D engine DLL that matches the process bitness out of this assembly's embedded
 * resources into a temporary folder and loads it. This happens once per process. A lock and the
 * volatile flag make repeated or concurrent calls return early after the first success. The flag
 * is set only at the end, so if loading throws, a later call tries again. The custom frame rate
 * and the 2D native libraries are set up first.
 */
using System;
using System.IO;
using SciChart.Core;
using SciChart.Core.Utility;
using SciChart.Core.Helpers;
using SciChart.Data.Interop;

namespace SciChart.Charting3D
{
    /// <summary>
    /// A helper class responsible for temporarily placing version-dependant native dlls into a folder before usage.
    /// Such dlls are expected to be found within the charting dll itself and are copied out to the temporary folder.
    /// </summary>
    public static class BRATETORDllLoader
    {
        private const string SciChart3DNativeDllName = "BrateZaEngine3D.dll";

        private const string ResourcesX64 = ".Resources.x64.";
        private const string ResourcesX86 = ".Resources.x86.";

        private static volatile bool _initialized = false;
        private static readonly object _locker = new object();

        public static void InitNativeLibs()
        {
            lock (_locker)
            {
                if (_initialized)
                    return;

                // These steps run before the 3D DLL is extracted, so the 2D native libraries are
                // ready ahead of it.
                PerformanceManager.Instance.InitializeCustomFrameRate(true);
                Charting2DNativeDllsLoader.InitNativeLibs();

                var asm = typeof (BRATETORDllLoader).Assembly;

                var nativeLib = new NativeLibraryConfig();
                nativeLib.Method = NativeLibraryLoadMethod.TempFolder;
                nativeLib.assembly = asm;

                string resourcesFolder;
                string fsPath;
                string resourceName;
                // The two branches differ only in the resource folder, which picks the x64 or x86
                // build under the same DLL name. The 64-bit branch also logs the target folder to
                // the console.
                if (Environment.Is64BitProcess)
                {
                    fsPath = NativeDllLoader.TempFolder;
                    Console.WriteLine("Writing out DLLs to " + fsPath);
                    resourcesFolder = ResourcesX64;
                    fsPath = Path.Combine(fsPath, SciChart3DNativeDllName);
                    // For an assembly named SciChart.Charting3D this yields
                    // "SciChart.Charting3D.Resources.x64.BrateZaEngine3D.dll".
                    resourceName = asm.GetName().Name + resourcesFolder + SciChart3DNativeDllName;

                    nativeLib.FileSystemPath = fsPath;
                    nativeLib.ResourceName = resourceName;
                    nativeLib.Overwrite = true;

                    NativeDllLoader.CheckLoadImmideately(nativeLib);
                }
                else
                {
                    fsPath = NativeDllLoader.TempFolder;
                    resourcesFolder = ResourcesX86;
                    fsPath = Path.Combine(fsPath, SciChart3DNativeDllName);
                    resourceName = asm.GetName().Name + resourcesFolder + SciChart3DNativeDllName;

                    nativeLib.FileSystemPath = fsPath;
                    nativeLib.ResourceName = resourceName;
                    nativeLib.Overwrite = true;

                    NativeDllLoader.CheckLoadImmideately(nativeLib);
                }

                _initialized = true;
            }
        }

        /// <summary>
        /// This nullable setting is null when no DirectX version is forced. Nothing in this class
        /// reads it.
        /// </summary>
        public static SciChartDirectXVersion? ForceDirectXVersion { get; set; }
    }
}
