/*
 * Extracts the native core library embedded for the current process bitness into the dependencies
 * directory and loads it. The x64 or x86 resource name is built from the assembly's simple name, a
 * folder segment and the DLL file name, then passed to NativeDllLoader.LoadDllFromResource. A lock
 * and a flag make later calls return early.
 */
using System;
using System.IO;
using System.Reflection;
using SciChart.Core.Helpers;

namespace SciChart.Core.Cpp.Interop
{
    internal sealed class CoreDllLoader
    {
        private const string SciChartCoreDll = "SciChartCore.dll";
        private static volatile bool _initialized;

        private const string ResourcesX64 = ".Resources.x64.";
        private const string ResourcesX86 = ".Resources.x86.";

        public static void TryLoadCoreLibrary()
        {
            // Serializes callers so concurrent threads cannot extract and load the same file at
            // the same time.
            lock (typeof(CoreDllLoader))
            {
                if (_initialized)
                {
                    return;
                }
                
                var assembly = typeof(CoreDllLoader).Assembly;

                var dependenciesPath = NativeDllLoader.DependenciesPath;

                if (Environment.Is64BitProcess)
                {
                    var dllNameAndDirectory = ResourcesX64;

                    var saveFilePath = Path.Combine(dependenciesPath, SciChartCoreDll);
                    
                    // For an assembly named Sample this yields
                    // Sample.Resources.x64.SciChartCore.dll.
                    var resourceName = assembly.GetName().Name +
                                       dllNameAndDirectory +
                                       SciChartCoreDll;

                    NativeDllLoader.LoadDllFromResource(assembly, resourceName, saveFilePath, true);
                }
                else 
                {
                    var dllNameAndDirectory = ResourcesX86;

                    var saveFilePath = Path.Combine(dependenciesPath, SciChartCoreDll);

                    var resourceName = assembly.GetName().Name +
                                       dllNameAndDirectory +
                                       SciChartCoreDll;

                    NativeDllLoader.LoadDllFromResource(assembly, resourceName, saveFilePath, true);
                }

                // Set only after the load returns, so an exception leaves the flag false and the
                // next call retries.
                _initialized = true;
            }
        }
    }
}
