/*
 * Wraps a native object holding two signed and two unsigned 32-bit integers, exposing each as a
 * property that forwards to NativeBindings with the stored handle. Native-side errors are not
 * thrown across the call; they sit in NativeBindings.ExceptionState until the accessor checks it
 * and throws. The handle is created and owned by the public constructor or adopted from a pointer,
 * and it is released once through Dispose(bool) under a lock on the instance.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Helpers;

internal class NativeIntUIntHandle : IDisposable
{
    private HandleRef handle;
    /// <summary>
    /// When true, Dispose(bool) passes the handle to NativeBindings.DeleteIntUIntHandle; when
    /// false, the native object is left untouched.
    /// </summary>
    protected bool ownsHandle;

    internal NativeIntUIntHandle(System.IntPtr pointer, bool owns)
    {
        this.ownsHandle = owns;
        this.handle = new System.Runtime.InteropServices.HandleRef(this, pointer);
    }
    /// <summary>
    /// Null gives a zero pointer rather than an exception, so an absent wrapper reaches native code
    /// as an empty handle.
    /// </summary>
    internal static System.Runtime.InteropServices.HandleRef GetNativeHandle(NativeIntUIntHandle instance)
    {
        if (instance != null)
        {
            return instance.handle;
        }
        return new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
    }
    /// <summary>
    /// Called by the garbage collector only if Dispose() never ran, and it releases through the
    /// same locked path.
    /// </summary>
    ~NativeIntUIntHandle()
    {
        FinalizerDebugHelper.DebugFinalizer(this);
        this.Dispose(false);
    }
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Example: a wrapper made with owns false and a non-zero pointer skips the delete and zeroes
    /// its handle, and any later call sees zero and returns.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        NativeIntUIntHandle lockTarget = this;
        System.Threading.Monitor.Enter(lockTarget);
        try
        {
            if (this.handle.Handle != System.IntPtr.Zero)
            {
                if (this.ownsHandle)
                {
                    this.ownsHandle = false;
                    NativeBindings.DeleteIntUIntHandle(this.handle);
                }
                this.handle = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(lockTarget);
        }
    }
    public int FirstIntValue
    {
        get
        {
            int result = NativeBindings.GetIntUIntFirstInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            // Each setter writes first and checks afterwards, so the write has already been
            // attempted when the exception reaches the caller.
            NativeBindings.SetIntUIntFirstInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public int SecondIntValue
    {
        get
        {
            int result = NativeBindings.GetIntUIntSecondInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntUIntSecondInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public uint FirstUIntValue
    {
        get
        {
            // The uint comes back from NativeBindings as is, with no conversion in this accessor.
            uint result = NativeBindings.GetIntUIntFirstUInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntUIntFirstUInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public uint SecondUIntValue
    {
        get
        {
            uint result = NativeBindings.GetIntUIntSecondUInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntUIntSecondUInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    /// <summary>
    /// The new native object is owned from the start, so this wrapper is responsible for deleting
    /// it.
    /// </summary>
    public NativeIntUIntHandle() : this(NativeBindings.NewIntUIntHandle(), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
}
