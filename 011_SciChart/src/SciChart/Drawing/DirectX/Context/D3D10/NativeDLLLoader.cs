using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SciChart.Drawing.DirectX.Context.D3D10
{
    /// <summary>
    /// Loads native libraries that ship as embedded resources. Failures are swallowed, so callers
    /// can't tell whether the library was loaded.
    /// </summary>
    internal static class NativeDllLoader
    {
        [DllImport("kernel32.dll")]
        internal static extern IntPtr LoadLibrary(string dllToLoad);

        /// <summary>
        /// Extracts a native dll embedded as a manifest resource of the assembly to the destination path
        /// (if it is not already there), then registers it at the process level using LoadLibrary.
        /// </summary>
        /// <param name="asm"> </param>
        /// <param name="resourceString"> </param>
        /// <param name="destinationPath"> </param>
        internal static void LoadDllFromResource(Assembly asm, string resourceString, string destinationPath)
        {
            try
            {
                // An existing file is reused as-is and is never compared with the resource, so a
                // stale copy on disk stays in place.
                if (!File.Exists(destinationPath))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));

                    using (var inputStream = asm.GetManifestResourceStream(resourceString))
                    {
                        if (inputStream == null)
                        {
                            // Thrown here only so the outer catch swallows it. No file is written
                            // in that case.
                            throw new ArgumentNullException("The manifest resource stream " + resourceString + " was not found");
                        }

                        using (var binaryReader = new BinaryReader(inputStream))
                        {
                            // Reads the whole resource in one call. The length is cast to int, so
                            // a resource over 2 GB would not fit.
                            var bytes = binaryReader.ReadBytes((int) inputStream.Length);
                            File.WriteAllBytes(destinationPath, bytes);
                        }
                    }
                }

                if (File.Exists(destinationPath))
                {
                    // The returned handle is ignored. Loading has the side effect of making the
                    // library resident, so later lookups by name resolve to it.
                    LoadLibrary(destinationPath);
                }
            }
            catch (Exception)
            {
                // Any failure while extracting or loading is suppressed
            }            
        }
    }
}
