/*
 * Writes an embedded manifest resource to a file when that file does not yet exist, then loads it
 * with the kernel32 LoadLibrary call. An existing file at the path is loaded as is, without
 * comparing it to the resource. Every exception, including a missing resource, is caught and
 * dropped, so the caller gets no sign of failure.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace A
{
    internal static class NativeLibraryLoader
    {
        internal static void ExtractAndLoad(Assembly assembly, string resourceName, string path)
        {
            try
            {
                if (!File.Exists(path))
                {
                    DirectoryInfo info = Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    {
                        if (stream == null)
                        {
                            throw new ArgumentNullException("The manifest resource stream " + resourceName + " was not found");
                        }
                        using (BinaryReader reader = new BinaryReader(stream))
                        {
                            // Reads the whole resource in one call, using the stream's Length as
                            // the byte count.
                            byte[] buffer = reader.ReadBytes((int)stream.Length);
                            File.WriteAllBytes(path, buffer);
                        }
                    }
                }
                if (File.Exists(path))
                {
                    // The handle is not kept and no FreeLibrary call follows, so the library stays
                    // loaded for the life of the process.
                    IntPtr handle = LoadLibrary(path);
                }
            }
            catch
            {
            }
        }

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", ExactSpelling = false)]
        internal static extern IntPtr LoadLibrary(string fileName);
    }
}
