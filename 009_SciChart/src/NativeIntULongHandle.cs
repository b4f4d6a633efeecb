/*
 * Holds a native object with two int and two unsigned 64-bit fields behind a disposable wrapper
 * whose properties each make one NativeBindings call with the stored HandleRef. After every call,
 * including creation in the public constructor, NativeBindings.ExceptionState is checked and any
 * pending exception is thrown. The public constructor owns what it creates, while the internal
 * constructor adopts a pointer with caller-chosen ownership. Dispose() and the finalizer both
 * reach Dispose(bool), which deletes an owned object at most once.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Helpers;

internal class NativeIntULongHandle : IDisposable
{
    /// <summary>
    /// Private, so other code reaches the pointer only through GetNativeHandle, which also handles
    /// a null wrapper.
    /// </summary>
    private HandleRef handle;
    protected bool ownsHandle;

    /// <summary>
    /// Stores ownership before wrapping the pointer, and nothing is checked, so a zero pointer
    /// yields a wrapper whose Dispose does nothing.
    /// </summary>
    internal NativeIntULongHandle(System.IntPtr pointer, bool owns)
    {
        this.ownsHandle = owns;
        this.handle = new System.Runtime.InteropServices.HandleRef(this, pointer);
    }
    internal static System.Runtime.InteropServices.HandleRef GetNativeHandle(NativeIntULongHandle instance)
    {
        if (instance != null)
        {
            return instance.handle;
        }
        return new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
    }
    ~NativeIntULongHandle()
    {
        FinalizerDebugHelper.DebugFinalizer(this);
        this.Dispose(false);
    }
    /// <summary>
    /// Disposing twice has no further effect, because the second call finds a zero handle.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    protected virtual void Dispose(bool disposing)
    {
        // The local copy of this is the lock object, paired with the Exit in the finally block so
        // the lock is freed even if the native delete throws.
        NativeIntULongHandle lockTarget = this;
        System.Threading.Monitor.Enter(lockTarget);
        try
        {
            if (this.handle.Handle != System.IntPtr.Zero)
            {
                // Skipping this branch for borrowed pointers is the only difference between owned
                // and unowned disposal.
                if (this.ownsHandle)
                {
                    this.ownsHandle = false;
                    NativeBindings.DeleteIntULongHandle(this.handle);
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
            int result = NativeBindings.GetIntULongFirstInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntULongFirstInt(this.handle, value);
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
            int result = NativeBindings.GetIntULongSecondInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntULongSecondInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public ulong FirstULongValue
    {
        get
        {
            // The ulong passes straight through, and a pending native exception replaces the
            // returned value with a throw.
            ulong result = NativeBindings.GetIntULongFirstULong(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntULongFirstULong(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public ulong SecondULongValue
    {
        get
        {
            ulong result = NativeBindings.GetIntULongSecondULong(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntULongSecondULong(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    /// <summary>
    /// NativeBindings.NewIntULongHandle runs before this body, so the check here covers failures
    /// during creation.
    /// </summary>
    public NativeIntULongHandle() : this(NativeBindings.NewIntULongHandle(), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
}
