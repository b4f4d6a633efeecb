using SciChart.Core;
using SciChart.Core.Helpers;
using SciChart.Charting.Visuals;

using System.Threading.Tasks;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Contains helper methods for initializing the SciChart runtime asynchronously.
    /// </summary>
    /// <remarks>
    /// Call <see cref="LoadLibrariesAndLicenseAsync" /> to load the native DLLs and optionally set the RuntimeLicenseKey
    /// </remarks>
    public static class SciChart2D3DInitializer
    {
        /// <summary>
        /// Guards the check-and-set of Awaiter so concurrent callers cannot start two loads.
        /// </summary>
        private static readonly object _locker = new object();

        /// <summary>
        /// Gets a task which can be awaited to determine when loading is completed.
        /// </summary>
        public static Task Awaiter { get; private set; }

        /// <summary>
        /// Asynchronously load the native DLLs for SciChart features, and optionally sets a runtime license
        /// </summary>
        /// <param name="runtimeLicenseKey">A runtime license which is allowed to contain licensed wildcards for <c>SciChart.SciChartSurface</c></param>
        /// <param name="tempFilesDirectory">
        /// An optional directory for extracting native libs to disk to.
        /// Must be a valid path to a directory to which the current user has read and write access
        /// </param>
        /// <returns>A task which can be awaited to track loading completion</returns>
        public static Task LoadLibrariesAndLicenseAsync(string runtimeLicenseKey = null, string tempFilesDirectory = null)
        {
            lock (_locker)
            {
                // Only the first call starts loading; later calls get the same task and their
                // arguments are ignored, even if they differ. If the first load faults, the
                // faulted task is kept and returned on every later call.
                return Awaiter ?? (Awaiter = Task.Run(
                    () =>
                    {
                        {
                            // Use the given directory for the native libs, if provided
                            if (tempFilesDirectory != null)
                                NativeDllLoader.DependenciesPathRoot = tempFilesDirectory;

                            // The dependency path must be set before the native libraries are
                            // initialised, since it is where they get extracted.
                            BRATETORDllLoader.InitNativeLibs();
                        }
                        {
                            // Set the license, if provided
                            if (runtimeLicenseKey != null)
                                SciChartSurface.SetRuntimeLicenseKey(runtimeLicenseKey);
                        }
                    }
                        )
                    );
            }
        }
    }
}
