/*
 * Checks an assembly file's strong-name signature through the unmanaged CLR hosting interfaces,
 * and wraps a native semaphore handle in a WaitHandle. The verifier walks a fixed chain:
 * CLRCreateInstance yields the meta host, the meta host yields runtime info for the running CLR
 * version, and that yields the strong-name interface whose verification call gives the answer. Any
 * failing step, or any exception, ends in false, and every COM wrapper obtained on the way is
 * released in the finally block.
 */
namespace A
{
    using System;
    using System.Runtime.InteropServices;

    internal class StrongNameVerifier
    {
        /// <summary>
        /// Class and interface identifiers passed by reference to the hosting calls below; they
        /// pick which COM object and interface each call returns.
        /// </summary>
        private static Guid ClrStrongNameClsid;
        private static Guid ClrStrongNameIid;
        private static Guid ClrMetaHostClsid;
        private static Guid ClrMetaHostIid;
        private static Guid ClrRuntimeInfoIid;

        /// <summary>
        /// Returns an HRESULT, and the code treats 0 as success; on success the requested interface
        /// pointer is written into instance.
        /// </summary>
        [DllImport("mscoree.dll", EntryPoint = "CLRCreateInstance")]
        private static extern int CLRCreateInstance(ref Guid classId, ref Guid interfaceId, ref System.IntPtr instance);
        /// <summary>
        /// Returns true only when the verification call returns 0 and also sets wasVerified to a
        /// nonzero value; every other path reaches the final return false.
        /// </summary>
        internal static bool IsStrongNameVerified(string filePath)
        {
            IClrMetaHost metaHost = null;
            IClrRuntimeInfo runtimeInfo = null;
            IClrStrongName strongName = null;
            try
            {
                var pointer = IntPtr.Zero;
                if (CLRCreateInstance(ref ClrMetaHostClsid, ref ClrMetaHostIid, ref pointer) == 0)
                {
                    if (pointer != IntPtr.Zero)
                    {
                        metaHost = Marshal.GetObjectForIUnknown(pointer) as IClrMetaHost;
                        // The runtime callable wrapper holds its own reference, so the raw
                        // pointer's reference is dropped right away.
                        Marshal.Release(pointer);
                        var version = Environment.Version.ToString();
                        // Turns the running version into the form GetRuntime expects by cutting
                        // the last component and adding "v": "4.0.30319.42000" becomes
                        // "v4.0.30319".
                        version = "v" + version.Substring(0, version.LastIndexOf('.'));
                        // Cleared so a failed call cannot leave the earlier, already released
                        // pointer looking valid to the check that follows.
                        pointer = IntPtr.Zero;
                        if ((metaHost.GetRuntime(version, ref ClrRuntimeInfoIid, out pointer) == 0) && (pointer != IntPtr.Zero))
                        {
                            runtimeInfo = Marshal.GetObjectForIUnknown(pointer) as IClrRuntimeInfo;
                            Marshal.Release(pointer);
                            pointer = IntPtr.Zero;
                            if (runtimeInfo.GetInterface(ref ClrStrongNameClsid, ref ClrStrongNameIid, ref pointer) == 0)
                            {
                                if ((pointer != IntPtr.Zero))
                                {
                                    strongName = Marshal.GetObjectForIUnknown(pointer) as IClrStrongName;
                                    Marshal.Release(pointer);
                                    byte wasVerified = 0;
                                    // A forceVerification value of 1 asks for the signature to be
                                    // checked even where verification skipping is registered for
                                    // the assembly.
                                    return ((strongName.StrongNameSignatureVerificationEx(filePath, 1, ref wasVerified) == 0) && (wasVerified != 0));
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs after the return inside the try as well, releasing the wrappers in reverse
                // order of acquisition; any that were never obtained are still null and are
                // skipped.
                if (strongName != null)
                {
                    Marshal.ReleaseComObject(strongName);
                    strongName = null;
                }
                if (runtimeInfo != null)
                {
                    Marshal.ReleaseComObject(runtimeInfo);
                    runtimeInfo = null;
                }
                if (metaHost != null)
                {
                    Marshal.ReleaseComObject(metaHost);
                    metaHost = null;
                }
            }
            // Reached when any HRESULT is nonzero, any pointer is zero, or an exception was
            // swallowed by the empty catch.
            return false;
        }

        /// <summary>
        /// COM calls go through the vtable by slot position, so the unused methods are declared in
        /// order with placeholder signatures; only GetInterface is called, and it must stay at its
        /// slot.
        /// </summary>
        [ComImport, Guid("BD39D1D2-BA2F-486a-89B0-B4B0CB466891"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IClrRuntimeInfo
        {
            [PreserveSig]
            int GetVersionString();
            [PreserveSig]
            int GetRuntimeDirectory();
            [PreserveSig]
            int IsLoaded();
            [PreserveSig]
            int LoadErrorString();
            [PreserveSig]
            int LoadLibrary();
            [PreserveSig]
            int GetProcAddress();
            [PreserveSig]
            int GetInterface(ref Guid classId, ref Guid interfaceId, ref IntPtr instance);
            [PreserveSig]
            int IsLoadable();
            [PreserveSig]
            int SetDefaultStartupFlags();
            [PreserveSig]
            int GetDefaultStartupFlags();
            [PreserveSig]
            int BindAsLegacyV2Runtime();
            [PreserveSig]
            int IsStarted();
        }

        /// <summary>
        /// Only GetRuntime is called; the remaining members keep the slot order of the native
        /// interface.
        /// </summary>
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("D332DB9E-B9B3-4125-8207-A14884F53216")]
        private interface IClrMetaHost
        {
            [PreserveSig]
            int GetRuntime(string version, ref Guid interfaceId, out IntPtr runtime);
            [PreserveSig]
            int GetVersionFromFile(string filePath, System.Text.StringBuilder buffer, ref uint bufferLength);
            [PreserveSig]
            int EnumerateInstalledRuntimes();
            [PreserveSig]
            int EnumerateLoadedRuntimes();
            [PreserveSig]
            int RequestRuntimeLoadedNotification();
            [PreserveSig]
            int QueryLegacyV2RuntimeBinding();
            [PreserveSig]
            int ExitProcess();
        }

        /// <summary>
        /// StrongNameSignatureVerificationEx is the only member called, and the placeholders before
        /// it fix its vtable slot, so none of them may be removed or reordered.
        /// </summary>
        [ComImport, Guid("9FD93CCF-3280-4391-B3A9-96E1CDE77C8D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IClrStrongName
        {
            [PreserveSig]
            int GetHashFromAssemblyFile();
            [PreserveSig]
            int GetHashFromAssemblyFileW();
            [PreserveSig]
            int GetHashFromBlob();
            [PreserveSig]
            int GetHashFromFile();
            [PreserveSig]
            int GetHashFromFileW();
            [PreserveSig]
            int GetHashFromHandle();
            [PreserveSig]
            int StrongNameCompareAssemblies();
            [PreserveSig]
            int StrongNameFreeBuffer();
            [PreserveSig]
            int StrongNameGetBlob();
            [PreserveSig]
            int StrongNameGetBlobFromImage();
            [PreserveSig]
            int StrongNameGetPublicKey();
            [PreserveSig]
            int StrongNameHashSize();
            [PreserveSig]
            int StrongNameKeyDelete();
            [PreserveSig]
            int StrongNameKeyGen();
            [PreserveSig]
            int StrongNameKeyGenEx();
            [PreserveSig]
            int StrongNameKeyInstall();
            [PreserveSig]
            int StrongNameSignatureGeneration();
            [PreserveSig]
            int StrongNameSignatureGenerationEx();
            [PreserveSig]
            int StrongNameSignatureSize();
            [PreserveSig]
            int StrongNameSignatureVerification();
            [PreserveSig]
            int StrongNameSignatureVerificationEx(string filePath, byte forceVerification, ref byte wasVerified);
            [PreserveSig]
            int StrongNameTokenFromAssembly();
            [PreserveSig]
            int StrongNameTokenFromAssemblyEx();
            [PreserveSig]
            int StrongNameTokenFromPublicKey();
            [PreserveSig]
            int StrongNameErrorInfo();
        }
    }

    /// <summary>
    /// A WaitHandle whose native handle comes from MHB.IB, given a zero first argument, the initial
    /// and maximum counts and a name.
    /// </summary>
    internal class NativeSemaphore : System.Threading.WaitHandle
    {
        internal NativeSemaphore(int initialCount, int maximumCount, string name) : base()
        {
            var handle = MHB.IB(System.IntPtr.Zero, initialCount, maximumCount, name);
            base.Handle = handle;
        }

        /// <summary>
        /// Releases a single count by delegating to Release(int).
        /// </summary>
        internal int Release()
        {
            return this.Release(1);
        }

        /// <summary>
        /// Passes the handle and count to MHB.JB and returns the previous count it reports; a false
        /// result raises a plain Exception with no message.
        /// </summary>
        internal int Release(int releaseCount)
        {
            var previousCount = 0;
            if (!MHB.JB(base.Handle, releaseCount, out previousCount))
            {
                throw new Exception();
            }
            return previousCount;
        }
    }
}
