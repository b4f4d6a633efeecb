using System;
using System.Runtime.InteropServices;

/// <summary>
/// Binding to the native licensing library, which holds the bodies of the licence providers'
/// members, each found by its id. The library is not shipped: where it is absent every call
/// returns null.
/// </summary>
internal static class LicenseDispatcher
{
    [DllImport("QuasaliaLicensingNative", EntryPoint = "Invoke")]
    private static extern IntPtr InvokeNative(int methodId, IntPtr target, IntPtr arguments);

    internal static object Invoke(int methodId, object target, object[] arguments)
    {
        var targetHandle = GCHandle.Alloc(target);
        var argumentsHandle = GCHandle.Alloc(arguments);
        try
        {
            var result = InvokeNative(methodId, GCHandle.ToIntPtr(targetHandle), GCHandle.ToIntPtr(argumentsHandle));
            return result == IntPtr.Zero ? null : GCHandle.FromIntPtr(result).Target;
        }
        catch (DllNotFoundException)
        {
            return null;
        }
        catch (EntryPointNotFoundException)
        {
            return null;
        }
        finally
        {
            targetHandle.Free();
            argumentsHandle.Free();
        }
    }
}
