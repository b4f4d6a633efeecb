using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SciChart.Core.Helpers
{
    /// <summary>
    /// Writes the native engine libraries, which the charting assemblies carry as embedded
    /// resources, to a dependencies folder and loads them from there. Where an assembly carries no
    /// such resource (as in this build) nothing is written or loaded, and calls into the engine
    /// then fail with DllNotFoundException.
    /// </summary>
    public static class NativeDllLoader
    {
        private static string _dependenciesPathRoot;

        /// <summary>
        /// The folder under which the libraries are written; the user's temp folder by default.
        /// </summary>
        public static string DependenciesPathRoot
        {
            get { return _dependenciesPathRoot ?? Path.GetTempPath(); }
            set { _dependenciesPathRoot = value; }
        }

        /// <summary>
        /// The folder for this version of the libraries, under DependenciesPathRoot.
        /// </summary>
        public static string DependenciesPath
        {
            get
            {
                var version = typeof(NativeDllLoader).Assembly.GetName().Version;
                return Path.Combine(DependenciesPathRoot, "SciChart", version.ToString(), Environment.Is64BitProcess ? "x64" : "x86");
            }
        }

        public static string TempFolder
        {
            get { return DependenciesPath; }
        }

        /// <summary>
        /// Writes the resource to saveFilePath (unless it is there and overwrite is false) and
        /// loads it. Returns false when the assembly has no such resource.
        /// </summary>
        public static bool LoadDllFromResource(Assembly assembly, string resourceName, string saveFilePath, bool overwrite)
        {
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    return false;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(saveFilePath));
                if (overwrite || !File.Exists(saveFilePath))
                {
                    using (var file = File.Create(saveFilePath))
                    {
                        stream.CopyTo(file);
                    }
                }
            }

            CheckLoadImmideately(saveFilePath);
            return true;
        }

        /// <summary>
        /// Loads the library at once, so a missing dependency is reported here rather than at the
        /// first call into it.
        /// </summary>
        public static void CheckLoadImmideately(string libraryPath)
        {
            if (LoadLibrary(libraryPath) == IntPtr.Zero)
            {
                throw new DllNotFoundException(libraryPath);
            }
        }

        /// <summary>
        /// Writes the library the config names from its assembly's resources and loads it; where
        /// the assembly carries no such resource nothing is written or loaded.
        /// </summary>
        public static void CheckLoadImmideately(NativeLibraryConfig config)
        {
            LoadDllFromResource(config.assembly, config.ResourceName, config.FileSystemPath, config.Overwrite);
        }

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);
    }

    /// <summary>
    /// Where a native library comes from (a resource of an assembly) and where it is written to be
    /// loaded.
    /// </summary>
    public class NativeLibraryConfig
    {
        public NativeLibraryLoadMethod Method { get; set; }

        public Assembly assembly { get; set; }

        public string ResourceName { get; set; }

        public string FileSystemPath { get; set; }

        /// <summary>
        /// Whether a copy already at FileSystemPath is replaced.
        /// </summary>
        public bool Overwrite { get; set; }
    }

    public enum NativeLibraryLoadMethod
    {
        /// <summary>
        /// The library is written to a temporary folder and loaded from there.
        /// </summary>
        TempFolder
    }
}
