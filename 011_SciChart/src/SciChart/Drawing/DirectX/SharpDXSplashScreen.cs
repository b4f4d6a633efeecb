/*
 * Writes a native DLL, embedded as a manifest resource, to a local path if no file exists there
 * yet. It then loads that file into the process with LoadLibraryEx.
 */
using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;

namespace SciChart.Drawing.DirectX
{
    internal static class SharpDXSplashScreen
    {
        /// <summary>
        /// Binds to the wide-character entry point, so the file name must be passed as a UTF-16
        /// string pointer.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryExW")]
        internal static extern IntPtr LoadLibraryEx(IntPtr lpFileName, IntPtr hReservedNull, uint dwFlags);

        internal static void LoadWin32DLL(Assembly localAssembly, string resourceName, string localLocation)
        {
            // The empty catch swallows every exception, including the missing-resource error
            // below, so the caller cannot tell whether loading failed.
            try
            {
                // An existing file is reused as is and never overwritten.
                if (!File.Exists(localLocation))
                {
                    DirectoryInfo directoryInfo = Directory.CreateDirectory(Path.GetDirectoryName(localLocation));

                    using (Stream stream = localAssembly.GetManifestResourceStream(resourceName))
                    {
                        if (stream == null)
                        {
                            throw new ArgumentNullException("The manifest resource stream " + resourceName + " was not found");
                        }

                        using (BinaryReader reader = new BinaryReader(stream))
                        {
                            byte[] bytes = reader.ReadBytes((int)stream.Length);
                            File.WriteAllBytes(localLocation, bytes);
                        }
                    }
                }

                if (File.Exists(localLocation))
                {
                    // The unmanaged copy of the path is freed straight after the call. Flags of 0
                    // make the call behave like a plain LoadLibrary.
                    IntPtr pFile = Marshal.StringToHGlobalUni(localLocation);
                    IntPtr hsplash = LoadLibraryEx(pFile, IntPtr.Zero, 0);
                    Marshal.FreeHGlobal(pFile);
                }
            }
            catch { }
        }
    }
}
