/*
 * Writes a DLL embedded as an assembly resource to disk and loads it into the process with the
 * kernel32 LoadLibrary call.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    internal static class NativeDllLoader
    {
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        internal static extern IntPtr LoadLibrary(string dllToLoad);

        /// <summary>
        /// A file already at destinationPath is reused as it is and never overwritten; loading is
        /// attempted whenever the file exists.
        /// </summary>
        internal static void LoadDllFromResource(Assembly asm, string resourceString, string destinationPath)
        {
            // Every failure, including a missing resource, is swallowed, so the caller gets no
            // signal that the DLL did not load.
            try
            {
                if (!File.Exists(destinationPath))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                    using (Stream strm = asm.GetManifestResourceStream(resourceString))
                    {
                        if (strm == null)
                        {
                            throw new ArgumentNullException("The manifest resource stream " + resourceString +
                                                            " was not found");
                        }

                        using (var br = new BinaryReader(strm))
                        {
                            // Reads the whole resource in one call; the length is cast to int.
                            byte[] data = br.ReadBytes((int) strm.Length);
                            File.WriteAllBytes(destinationPath, data);
                        }
                    }
                }
                if (File.Exists(destinationPath))
                {
                    // The module handle that LoadLibrary returns is discarded.
                    LoadLibrary(destinationPath);
                }
            }
            catch
            {
                // Ignore
            }
        }
    }
}
