/*
 * Declares what is needed to find and load a native licensing library packaged as per-architecture
 * resources. This includes the library file name, x64 and x86 resource infixes, a hash file
 * extension, and an import of LoadLibraryExW. Initialize, the loaders, verification, extraction
 * and hashing all forward to NativeInvoker. The static constructor's invocation runs before any of
 * them.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

public static class NativeLibraryLoader
{
    private static int _stateA;
    private static int _stateB;
    private const string NativeLibraryName = "QuasaliaLicensingNative.dll";
    private const string X64ResourceInfix = ".Resources.x64.";
    private const string X86ResourceInfix = ".Resources.x86.";
    private const string HashExtension = ".sha";
    /// <summary>
    /// A readonly lock object and a volatile flag; volatile means a write to _initialized on one
    /// thread is seen by reads on other threads without taking the lock.
    /// </summary>
    private static readonly object _syncRoot;
    private static volatile bool _initialized;

    /// <summary>
    /// Parameters are raw IntPtr, so the caller must supply a pointer to a null-terminated UTF-16
    /// file name; the function returns IntPtr.Zero when loading fails.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LoadLibraryExW")]
    internal static extern IntPtr LoadLibraryExW(IntPtr fileName, IntPtr file,
        uint flags);
    public static void Initialize()
    {
        NativeInvoker.Invoke(5542490, null, null);
    }
    internal static void LoadEmbeddedAssembly(Assembly assembly, string name, string hash, 
        bool deleteAfterLoad)
    {
        NativeInvoker.Invoke(5543074, null, new object[] { assembly, name, hash, deleteAfterLoad });
    }
    internal static void LoadAssemblyFromDisk(Assembly assembly, string name, string hash, 
        bool deleteAfterLoad)
    {
        NativeInvoker.Invoke(5543549, null, new object[] { assembly, name, hash, deleteAfterLoad });
    }
    private static void VerifyLibrary(string path)
    {
        NativeInvoker.Invoke(5544136, null, new object[] { path });
    }
    private static void VerifyLibraryFile(string path)
    {
        NativeInvoker.Invoke(5544535, null, new object[] { path });
    }
    /// <summary>
    /// The defaults are compile-time constants, so callers that omit verify or deleteAfterLoad get
    /// true built into their call.
    /// </summary>
    private static void ExtractLibraries(Assembly assembly, string name, string hash, 
        bool verify = true, bool deleteAfterLoad = true)
    {
        NativeInvoker.Invoke(5545381, null, new object[] { assembly, name, hash, verify, deleteAfterLoad });
    }
    /// <summary>
    /// Returns the hash as raw bytes, the same form ValidateHash accepts alongside a path.
    /// </summary>
    private static byte[] ComputeFileHash(string path)
    {
        return (byte[])NativeInvoker.Invoke(5538074, null, new object[] { path });
    }
    private static void ValidateHash(string path, byte[] hash)
    {
        NativeInvoker.Invoke(5538250, null, new object[] { path, hash });
    }
    static NativeLibraryLoader()
    {
        NativeInvoker.Invoke(5537828, null, null);
    }
}
