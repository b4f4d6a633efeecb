using System.Threading.Tasks;

using SciChart.Core;
using SciChart.Core.Helpers;
using SciChart.Data.Interop;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// This class is used to load runtime dlls and set runtime license key dynamically
    /// </summary>
    public static class SciChart2DInitializer
    {
        private static readonly object padlock = new object();

        public static Task Awaiter { get; private set; }

        /// <summary>
        /// Asynchronously loads runtime dlls and and set runtime license key.
        /// </summary>
        /// <param name="runtimeLicenseKey">A valid runtime license key which should be used to login 
        /// Note: Runtime license keys can be obtained from your assigned login portal, by logging into your website account. 
        /// See User Guide for more details</param>
        /// <param name="tempFilesDirectory">A path to the directory to place desktop temp files in case of blocked write access to the folder where the "SciChart.Drawing.Windows.dll" is deployed. 
        /// See User Guide for more details.
        /// 
        /// Note: you need to call initialization methods before any usage of SciChart objects. Otherwise SciChart may not work properly. 
        /// </param>
        public static Task LoadLibrariesAndLicenseAsync(string runtimeLicenseKey = null, string tempFilesDirectory = null)
        {
            // The lock ensures concurrent callers never start the initialisation task more than
            // once.
            lock (padlock)
            {
                // Only the first call's arguments are used; later calls get the same task, even
                // with a different key or directory.
                if (Awaiter == null)
                {
                    // Loading runs on a thread-pool thread; any exception surfaces only when the
                    // returned task is awaited, and a faulted task stays stored.
                    Awaiter = Task.Run(() =>
                    {
                        if (tempFilesDirectory != null)
                        {
                            // Must be set before the native libraries load so they resolve from
                            // the given directory.
                            NativeDllLoader.DependenciesPathRoot = tempFilesDirectory;
                        }
                        Charting2DNativeDllsLoader.InitNativeLibs();

                        // The licence key is applied only after the native libraries have loaded.
                        if (runtimeLicenseKey != null)
                        {
                            SciChartSurface.SetRuntimeLicenseKey(runtimeLicenseKey);
                        }
                    });
                }

                return Awaiter;
            }
        }
    }
}
